/*
 * Draws the iTween path through the path transforms as editor gizmos.
 */
using UnityEngine;

[System.Serializable]
public class PathDrawer : MonoBehaviour {
	
	public Transform[] path;
	
	public PathDrawer() {
	}
	
	 public virtual void OnDrawGizmos() {
		iTween.DrawPath(path);
	}
	
	 public virtual void Main() {
	}
}
