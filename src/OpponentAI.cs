/*
 * Moves an opponent along an iTween path. Each physics step, speed grows by accSpeed up to
 * maxSpeed and moveVal advances by that speed; racing stops once the opponent is within 5 units of
 * FinishLine.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class OpponentAI : MonoBehaviour
{
	public Transform[] path;
	public float accSpeed;
	public float maxSpeed;
	private float moveVal;
	private bool isRacing;
	private float incSpeed;
	private GameObject finishLine;
	private float distanceToFinishLine;

	public OpponentAI()
	{
		accSpeed = 0.000005f;
		maxSpeed = 0.0012f;
	}

	public virtual void Start()
	{
		isRacing = true;
		finishLine = GameObject.Find("FinishLine");
	}

	public virtual void OnDrawGizmos()
	{
		iTween.DrawPath(path);
	}
	
	public virtual void FixedUpdate()
	{
		if (isRacing)
		{
			// With the defaults, speed reaches 0.0012 after 240 steps (0.0012 / 0.000005) and then
			// stays there.
			incSpeed += accSpeed;
			if (incSpeed > maxSpeed)
			{
				incSpeed = maxSpeed;
			}
			moveVal += incSpeed;
			iTween.PutOnPath(this.gameObject, path, moveVal);
			// Faces a point 0.05 further along the path.
			transform.LookAt(iTween.PointOnPath(path, moveVal + 0.05f));
		}
		distanceToFinishLine = Vector3.Distance(finishLine.transform.position, transform.position);
		if (distanceToFinishLine < 5)
		{
			isRacing = false;
		}
	}

	public virtual void complete()
	{
	}

	public void Main()
	{
	}
}
