/*
 * Reacts to collisions on the car. Each contact plays a crash sound whose volume grows with impact
 * speed and how head-on the hit is. A hit on "DeathZone" respawns the car. Hits on
 * "collision_walls" add damage that tweens three body parts to new local z rotations. Start finds
 * the sound and car components and the body parts, so it must run before any collision is handled.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class CrashController : MonoBehaviour {

	public SoundController sound;
	private Car car;
	private GameObject rearBumper;
	private GameObject frontBumper;
	private GameObject trunk;
	private GameObject licensePlate;
	private float damage_rearBumper;
	private float damage_frontBumper;
	private float damage_trunk;
	private float damage_licensePlate;
	
	public CrashController() {
	}
	
	 public virtual void Start() {
		sound = (SoundController) transform.root.GetComponent(typeof(SoundController));
		car = (Car) transform.GetComponent(typeof(Car));
		rearBumper = GameObject.Find("Car_RearBumperGO");
		frontBumper = GameObject.Find("Car_FrontBumperGO");
		trunk = GameObject.Find("Car_TrunkGO");
	}
	
	 public virtual void OnCollisionEnter(Collision collInfo) {
		if (enabled && collInfo.contacts.Length > 0) {
			// For example, a 10 m/s impact gives 0.8, and any speed of 12.5 m/s or more gives 1.
			float volume = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 0.08f);
			volume *= Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
			// Maps the 0 to 1 volume onto 0.5 to 1, so even a light touch plays at half volume.
			volume = volume * 0.5f + 0.5f;
			sound.StartCoroutine(sound.Crash(volume));
			if (collInfo.contacts[0].otherCollider.name == "DeathZone") {
				car.StartCoroutine(car.Respawn());
			}
			if (collInfo.contacts[0].otherCollider.name == "collision_walls") {
				// Damage builds up with each wall hit and is capped. The rear bumper reaches its
				// 3.5 cap on the 10th hit, the front bumper reaches 3.5 on the 7th, and the trunk
				// reaches its -2 cap on the 6th.
				damage_rearBumper += 0.38f;
				if (!(damage_rearBumper <= 3.5f)) {
					damage_rearBumper = 3.5f;
				}
				damage_frontBumper += 0.5f;
				if (!(damage_frontBumper <= 3.5f)) {
					damage_frontBumper = 3.5f;
				}
				damage_trunk -= 0.38f;
				if (!(damage_trunk >= -2)) {
					damage_trunk = -2;
				}
				if (rearBumper) {
					iTween.RotateTo(rearBumper, new Hash { { "z", damage_rearBumper }, { "time", 0.1f }, { "islocal", true }, { "easetype", "bounce" } });
				}
				if (frontBumper) {
					iTween.RotateTo(frontBumper, new Hash { { "z", damage_frontBumper }, { "time", 0.1f }, { "islocal", true }, { "easetype", "bounce" } });
				}
				if (trunk) {
					iTween.RotateTo(trunk, new Hash { { "z", damage_trunk }, { "time", 0.1f }, { "islocal", true }, { "easetype", "bounce" } });
				}
			}
		}
	}
	
	 public virtual void Main() {
	}
}
