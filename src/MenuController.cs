/*
 * Rotates carouselHolder through three zones, one every two seconds starting at once, by tweening
 * its y rotation to 0, 120 and 240 degrees in turn.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class MenuController : MonoBehaviour {

	 public GameObject carouselHolder;
	 public GameObject carElevator;
	private float curZoneNum;
	private float turnSpeed;
	private string easeType;
	
	public MenuController() {
		turnSpeed = 1;
		easeType = "easeOutBack";
	}
	
	 public virtual void Start() {
		InvokeRepeating("NextZone", 0, 2f);
	}
	
	
	 public virtual void NextZone() {
		// Counts 1, 2, 0, 1 and so on. The first call starts from 0, so it moves to zone 1 at 120
		// degrees.
		curZoneNum++;
		if (!(curZoneNum <= 2)) {
			curZoneNum = 0;
		}
		if (curZoneNum == 0) {
			iTween.RotateTo(carouselHolder, new Hash { { "x", 0 }, { "y", 0 }, { "z", 0 }, { "time", turnSpeed }, { "easetype", easeType } });
		}
		if (curZoneNum == 1) {
			iTween.RotateTo(carouselHolder, new Hash { { "x", 0 }, { "y", 120 }, { "z", 0 }, { "time", turnSpeed }, { "easetype", easeType } });
		}
		if (curZoneNum == 2) {
			iTween.RotateTo(carouselHolder, new Hash { { "x", 0 }, { "y", 240 }, { "z", 0 }, { "time", turnSpeed }, { "easetype", easeType } });
		}
	}
	
	 public virtual void Main() {
	}
}
