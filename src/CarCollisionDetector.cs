/*
 * Spawns one sparks prefab at each contact point of a new collision, rotated so that its up axis
 * follows the surface normal.
 */
using UnityEngine;
using System; 
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class CarCollisionDetector : MonoBehaviour
{
	public Transform sparksPrefab;

	public virtual void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts)
		{
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 pos = contact.point;
			UnityEngine.Object.Instantiate(sparksPrefab, pos, rot);
		}
	}

	public void Main()
	{
	}
}
