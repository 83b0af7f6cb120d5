/*
 * Runs a garage menu in which a vertical elevator chooses one of up to seven cars, rotating walls
 * choose one of three districts, and nine level bars, three per district, slide in and out through
 * iTween. Start reads progress from Globals to pick the starting district and car. It snaps the
 * walls, elevator and bars into place with zero-time tweens, then locks or unlocks bars, shows
 * medals and fades audio in. MoveElevatorUp, MoveElevatorDown and RotateDistrict are coroutines
 * that change curCarIndexNum or curDistrictIndexNum and re-run the same placement helpers, and the
 * elevator coroutines also write the car choice back to Globals.curCarNum. ShutOffUnseenCars
 * deactivates every unlocked car but the current one, and elevatorIsAnimating keeps elevator moves
 * from overlapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MainGarageController : MonoBehaviour
{
	/// <summary>
	/// Upper bound for the progress counter in FadeAudio, not a volume: FadeAudioIn sets it to 0.3
	/// and FadeAudioOut sets it to 1 just before starting the coroutine.
	/// </summary>
	private float volLevel = 0.3f;
	public GameObject garageWalls;
	public GUITexture rightGUITexture;
	public GUITexture centerGUITexture;
	public GUITexture leftGUITexture;
	public Texture2D leftSouthTexture;
	public Texture2D leftWestTexture;
	public Texture2D leftCentroTexture;
	public Texture2D centerSouthTexture;
	public Texture2D centerWestTexture;
	public Texture2D centerCentroTexture;
	public Texture2D rightSouthTexture;
	public Texture2D rightWestTexture;
	public Texture2D rightCentroTexture;
	public GameObject car0;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car6;
	public GameObject bar1;
	public GameObject bar2;
	public GameObject bar3;
	public GameObject bar4;
	public GameObject bar5;
	public GameObject bar6;
	public GameObject bar7;
	public GameObject bar8;
	public GameObject bar9;
	public GUITexture medalHolder1;
	public GUITexture medalHolder2;
	public GUITexture medalHolder3;
	public GUITexture medalHolder4;
	public GUITexture medalHolder5;
	public GUITexture medalHolder6;
	public GUITexture medalHolder7;
	public GUITexture medalHolder8;
	public GUITexture medalHolder9;
	public Texture2D medalLabelGold;
	public Texture2D medalLabelSilver;
	public Texture2D medalLabelBronze;
	public GUITexture bar1GUITexture;
	public GUITexture bar2GUITexture;
	public GUITexture bar3GUITexture;
	public GUITexture bar4GUITexture;
	public GUITexture bar5GUITexture;
	public GUITexture bar6GUITexture;
	public GUITexture bar7GUITexture;
	public GUITexture bar8GUITexture;
	public GUITexture bar9GUITexture;
	public GameObject districtNameHolder;
	public GameObject carSelectorHolder;
	public GameObject elevator;
	public GUITexture arrowUp;
	public GUITexture arrowDown;
	public GameObject carStatDisplayGO;
	public GUITexture carStatDisplay;
	public Texture2D carStat0;
	public Texture2D carStat1;
	public Texture2D carStat2;
	public Texture2D carStat3;
	public Texture2D carStat4;
	public Texture2D carStat5;
	public Texture2D carStat6;
	/// <summary>
	/// District index 0, 1 or 2; each step turns garageWalls by 120 degrees and selects bars 1-3,
	/// 4-6 or 7-9. It is kept as a float and compared with whole numbers.
	/// </summary>
	private float curDistrictIndexNum;
	/// <summary>
	/// Zero-based index into carArray; Globals.curCarNum holds the same choice one-based.
	/// </summary>
	private float curCarIndexNum;
	/// <summary>
	/// Highest reachable car index, read from Globals.carsUnlocked once when the component is
	/// created, so later changes to that global don't move this bound. With three cars unlocked it
	/// is 2.
	/// </summary>
	private float maxNumCars = Globals.carsUnlocked - 1;
	/// <summary>
	/// Filled in Start with car0 to car6 in that order, so list index i is car i; anything that
	/// indexes it must run after Start.
	/// </summary>
	private List<GameObject> carArray;
	/// <summary>
	/// Vertical distance between car floors: the elevator's y is the car index times this, so index
	/// 2 gives 19.45.
	/// </summary>
	private float elevatorOffset = 9.725f;
	/// <summary>
	/// Set while MoveElevatorUp or MoveElevatorDown runs, so a second press during that time does
	/// nothing.
	/// </summary>
	private bool elevatorIsAnimating = false;
	
	/// <summary>
	/// Runs before Start and snaps bars 1-3, the district name and the car selector to their start
	/// positions with zero-time tweens, so AnimIn has somewhere to slide them from. Bars 4-9 are
	/// placed by AnimIn instead.
	/// </summary>
	public void Awake() {
		// Forces the Good quality preset each time this scene loads.
		QualitySettings.currentLevel = QualityLevel.Good;
		
		var hash = new Hashtable();
		hash.Add("x",1.5f);
		hash.Add("y",0);
		hash.Add("z",0);
		hash.Add("time",0);
		hash.Add("easetype",@"easeOutQuad");
		iTween.MoveTo(bar1, hash);
		var hash0 = new Hashtable();
		hash0.Add("x",1.5f);
		hash0.Add("y",0);
		hash0.Add("z",0);
		hash0.Add("time",0);
		hash0.Add("easetype",@"easeOutQuad");
		iTween.MoveTo(bar2, hash0);
		var hash1 = new Hashtable();
		hash1.Add("x",1.5f);
		hash1.Add("y",0);
		hash1.Add("z",0);
		hash1.Add("time",0);
		hash1.Add("easetype",@"easeOutQuad");
		iTween.MoveTo(bar3, hash1);
		var hash2 = new Hashtable();
		hash2.Add("x",0);
		hash2.Add("y",1);
		hash2.Add("z",0);
		hash2.Add("time",0);
		hash2.Add("easetype",@"easeInExpo");
		iTween.MoveTo(districtNameHolder, hash2);
		var hash3 = new Hashtable();
		hash3.Add("x",1.5f);
		hash3.Add("y",0);
		hash3.Add("z",0);
		hash3.Add("time",0);
		hash3.Add("easetype",@"easeInExpo");
		iTween.MoveTo(carSelectorHolder, hash3);
		arrowUp.enabled = false;
	}
	
	public void Start() {
		carArray = new List<GameObject>(new GameObject[]{car0, car1, car2, car3, car4, car5, car6});
		// Maps the unlocked level count to its district: 1-3 gives 0, 4-6 gives 1, 7-9 gives 2. A
		// count above 9 matches no branch and leaves the field's default of 0.
		if(Globals.levelsUnlocked <= 3) {
			curDistrictIndexNum = 0;
		};
		if(Globals.levelsUnlocked >= 4 && Globals.levelsUnlocked <= 6) {
			curDistrictIndexNum = 1;
		};
		if(Globals.levelsUnlocked >= 7 && Globals.levelsUnlocked <= 9) {
			curDistrictIndexNum = 2;
		};
		// Restores normal time scale, which the WaitForSeconds delays in the coroutines depend on.
		Time.timeScale = 1;
		// Globals.curCarNum is one-based, so car 3 becomes index 2.
		curCarIndexNum = Globals.curCarNum - 1;
		Camera.main.SendMessage("fadeIn");
		SetLockedUI();
		AnimIn();
		FadeAudioIn();
		// Awake always hides the up arrow and the down arrow starts visible, so the last unlocked
		// car hides the down arrow and every car but the first shows the up arrow. With a single
		// car both stay hidden.
		if(curCarIndexNum == maxNumCars) {
			arrowDown.enabled = false;
		};
		if(curCarIndexNum > 0) {
			arrowUp.enabled = true;
		};
		// The zero-time rotation snaps the walls straight to the district's angle, for example 120
		// degrees for district 1.
		var hash4 = new Hashtable();
		hash4.Add("x",0);
		hash4.Add("y",curDistrictIndexNum * 120);
		hash4.Add("z",0);
		hash4.Add("time",0);
		hash4.Add("easetype",@"easeInOutExpo");
		iTween.RotateTo(garageWalls, hash4);
		StartCoroutine(ChangeLevelSelectors());
		// Places the elevator at the stored car's floor at once; index 3 gives y 29.175.
		float newY = curCarIndexNum * elevatorOffset;
		var hash5 = new Hashtable();
		hash5.Add("x",0);
		hash5.Add("y",newY);
		hash5.Add("z",0);
		hash5.Add("time",0f);
		hash5.Add("easetype",@"easeInOutExpo");
		iTween.MoveTo(elevator, hash5);
		StartCoroutine(UpdateCarStats());
		SetDistrictOptions();
		// ShutOffUnseenCars only deactivates the other cars, so the current car keeps whatever
		// active state it had in the scene.
		ShutOffUnseenCars();
		SetLevelMedals();
	}
	
	/// <summary>
	/// Swaps the three district-choice textures so each district shows its own set; an index other
	/// than 0, 1 or 2 leaves them as they were. Called from Start and at the end of RotateDistrict,
	/// after the index has changed.
	/// </summary>
	public void SetDistrictOptions() {
		if(curDistrictIndexNum == 0) {
			leftGUITexture.texture = leftSouthTexture;
			centerGUITexture.texture = centerWestTexture;
			rightGUITexture.texture = rightCentroTexture;
		};
		if(curDistrictIndexNum == 1) {
			leftGUITexture.texture = leftWestTexture;
			centerGUITexture.texture = centerCentroTexture;
			rightGUITexture.texture = rightSouthTexture;
		};
		if(curDistrictIndexNum == 2) {
			leftGUITexture.texture = leftCentroTexture;
			centerGUITexture.texture = centerSouthTexture;
			rightGUITexture.texture = rightWestTexture;
		};
	}
	
	/// <summary>
	/// Checks each of the nine medal strings against gold, then silver, then bronze. A string
	/// equals at most one of these, so each holder gets at most one texture; any other value, null
	/// included, leaves the holder's current texture.
	/// </summary>
	public void SetLevelMedals() {
		if(Globals.medalLevel1 == @"gold") {
			medalHolder1.texture = medalLabelGold;
		};
		if(Globals.medalLevel2 == @"gold") {
			medalHolder2.texture = medalLabelGold;
		};
		if(Globals.medalLevel3 == @"gold") {
			medalHolder3.texture = medalLabelGold;
		};
		if(Globals.medalLevel4 == @"gold") {
			medalHolder4.texture = medalLabelGold;
		};
		if(Globals.medalLevel5 == @"gold") {
			medalHolder5.texture = medalLabelGold;
		};
		if(Globals.medalLevel6 == @"gold") {
			medalHolder6.texture = medalLabelGold;
		};
		if(Globals.medalLevel7 == @"gold") {
			medalHolder7.texture = medalLabelGold;
		};
		if(Globals.medalLevel8 == @"gold") {
			medalHolder8.texture = medalLabelGold;
		};
		if(Globals.medalLevel9 == @"gold") {
			medalHolder9.texture = medalLabelGold;
		};
		if(Globals.medalLevel1 == @"silver") {
			medalHolder1.texture = medalLabelSilver;
		};
		if(Globals.medalLevel2 == @"silver") {
			medalHolder2.texture = medalLabelSilver;
		};
		if(Globals.medalLevel3 == @"silver") {
			medalHolder3.texture = medalLabelSilver;
		};
		if(Globals.medalLevel4 == @"silver") {
			medalHolder4.texture = medalLabelSilver;
		};
		if(Globals.medalLevel5 == @"silver") {
			medalHolder5.texture = medalLabelSilver;
		};
		if(Globals.medalLevel6 == @"silver") {
			medalHolder6.texture = medalLabelSilver;
		};
		if(Globals.medalLevel7 == @"silver") {
			medalHolder7.texture = medalLabelSilver;
		};
		if(Globals.medalLevel8 == @"silver") {
			medalHolder8.texture = medalLabelSilver;
		};
		if(Globals.medalLevel9 == @"silver") {
			medalHolder9.texture = medalLabelSilver;
		};
		if(Globals.medalLevel1 == @"bronze") {
			medalHolder1.texture = medalLabelBronze;
		};
		if(Globals.medalLevel2 == @"bronze") {
			medalHolder2.texture = medalLabelBronze;
		};
		if(Globals.medalLevel3 == @"bronze") {
			medalHolder3.texture = medalLabelBronze;
		};
		if(Globals.medalLevel4 == @"bronze") {
			medalHolder4.texture = medalLabelBronze;
		};
		if(Globals.medalLevel5 == @"bronze") {
			medalHolder5.texture = medalLabelBronze;
		};
		if(Globals.medalLevel6 == @"bronze") {
			medalHolder6.texture = medalLabelBronze;
		};
		if(Globals.medalLevel7 == @"bronze") {
			medalHolder7.texture = medalLabelBronze;
		};
		if(Globals.medalLevel8 == @"bronze") {
			medalHolder8.texture = medalLabelBronze;
		};
		if(Globals.medalLevel9 == @"bronze") {
			medalHolder9.texture = medalLabelBronze;
		};
	}
	
	/// <summary>
	/// Locks the first Globals.totalLevels bars and then unlocks the first Globals.levelsUnlocked,
	/// so a bar in both ranges ends unlocked. With 9 levels and 4 unlocked, bars 1-4 end unlocked
	/// and 5-9 locked. Both counts must be at most nine, the list length, and every bar needs a
	/// LevelSelector component.
	/// </summary>
	public void SetLockedUI() {
		var barArray = new List<GUITexture>(new GUITexture[]{bar1GUITexture, bar2GUITexture, bar3GUITexture, bar4GUITexture, bar5GUITexture, bar6GUITexture, bar7GUITexture, bar8GUITexture, bar9GUITexture});
		for(var i = 0; i < Globals.totalLevels; i++) {
			((LevelSelector) barArray[i].GetComponent(typeof(LevelSelector))).LockLevel();
		};
		for(var j = 0; j < Globals.levelsUnlocked; j++) {
			((LevelSelector) barArray[j].GetComponent(typeof(LevelSelector))).UnlockLevel();
		};
	}
	
	/// <summary>
	/// Slides bars 1-3 to x 0 with delays of 0.3, 0.4 and 0.5 seconds for a staggered entry, while
	/// bars 4-9 jump to x 1.5 with zero time. The district name and car selector ease back to the
	/// origin after 0.3 seconds. Start runs ChangeLevelSelectors right after this, which regroups
	/// the bars for the current district.
	/// </summary>
	public void AnimIn() {
		var hash = new Hashtable();
		hash.Add("x",0);
		hash.Add("y",0);
		hash.Add("z",0);
		hash.Add("time",0.3f);
		hash.Add("delay",0.3f);
		hash.Add("easetype",@"spring");
		iTween.MoveTo(bar1, hash);
		var hash0 = new Hashtable();
		hash0.Add("x",0);
		hash0.Add("y",0);
		hash0.Add("z",0);
		hash0.Add("time",0.3f);
		hash0.Add("delay",0.4f);
		hash0.Add("easetype",@"spring");
		iTween.MoveTo(bar2, hash0);
		var hash1 = new Hashtable();
		hash1.Add("x",0);
		hash1.Add("y",0);
		hash1.Add("z",0);
		hash1.Add("time",0.3f);
		hash1.Add("delay",0.5f);
		hash1.Add("easetype",@"spring");
		iTween.MoveTo(bar3, hash1);
		var hash2 = new Hashtable();
		hash2.Add("x",1.5f);
		hash2.Add("y",0);
		hash2.Add("z",0);
		hash2.Add("time",0);
		hash2.Add("easetype",@"spring");
		iTween.MoveTo(bar4, hash2);
		var hash3 = new Hashtable();
		hash3.Add("x",1.5f);
		hash3.Add("y",0);
		hash3.Add("z",0);
		hash3.Add("time",0);
		hash3.Add("easetype",@"spring");
		iTween.MoveTo(bar5, hash3);
		var hash4 = new Hashtable();
		hash4.Add("x",1.5f);
		hash4.Add("y",0);
		hash4.Add("z",0);
		hash4.Add("time",0);
		hash4.Add("easetype",@"spring");
		iTween.MoveTo(bar6, hash4);
		var hash5 = new Hashtable();
		hash5.Add("x",1.5f);
		hash5.Add("y",0);
		hash5.Add("z",0);
		hash5.Add("time",0);
		hash5.Add("easetype",@"spring");
		iTween.MoveTo(bar7, hash5);
		var hash6 = new Hashtable();
		hash6.Add("x",1.5f);
		hash6.Add("y",0);
		hash6.Add("z",0);
		hash6.Add("time",0);
		hash6.Add("easetype",@"spring");
		iTween.MoveTo(bar8, hash6);
		var hash7 = new Hashtable();
		hash7.Add("x",1.5f);
		hash7.Add("y",0);
		hash7.Add("z",0);
		hash7.Add("time",0);
		hash7.Add("easetype",@"spring");
		iTween.MoveTo(bar9, hash7);
		var hash8 = new Hashtable();
		hash8.Add("x",0);
		hash8.Add("y",0);
		hash8.Add("z",0);
		hash8.Add("time",0.3f);
		hash8.Add("delay",0.3f);
		hash8.Add("easetype",@"easeOutExpo");
		iTween.MoveTo(districtNameHolder, hash8);
		var hash9 = new Hashtable();
		hash9.Add("x",0);
		hash9.Add("y",0);
		hash9.Add("z",0);
		hash9.Add("time",0.3f);
		hash9.Add("delay",0.3f);
		hash9.Add("easetype",@"easeOutExpo");
		iTween.MoveTo(carSelectorHolder, hash9);
	}
	
	/// <summary>
	/// Every bar slides to x -1.5 over 0.3 seconds, with the three bars of each group delayed 0,
	/// 0.1 and 0.15 seconds so all groups leave together. The district name rises to y 1 and the
	/// car selector returns to x 1.5, the same spots Awake starts them at.
	/// </summary>
	public void AnimOut() {
		var hash = new Hashtable();
		hash.Add("x",-1.5f);
		hash.Add("y",0);
		hash.Add("z",0);
		hash.Add("time",0.3f);
		hash.Add("delay",0);
		hash.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar1, hash);
		var hash0 = new Hashtable();
		hash0.Add("x",-1.5f);
		hash0.Add("y",0);
		hash0.Add("z",0);
		hash0.Add("time",0.3f);
		hash0.Add("delay",0.1f);
		hash0.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar2, hash0);
		var hash1 = new Hashtable();
		hash1.Add("x",-1.5f);
		hash1.Add("y",0);
		hash1.Add("z",0);
		hash1.Add("time",0.3f);
		hash1.Add("delay",0.15f);
		hash1.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar3, hash1);
		var hash2 = new Hashtable();
		hash2.Add("x",-1.5f);
		hash2.Add("y",0);
		hash2.Add("z",0);
		hash2.Add("time",0.3f);
		hash2.Add("delay",0);
		hash2.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar4, hash2);
		var hash3 = new Hashtable();
		hash3.Add("x",-1.5f);
		hash3.Add("y",0);
		hash3.Add("z",0);
		hash3.Add("time",0.3f);
		hash3.Add("delay",0.1f);
		hash3.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar5, hash3);
		var hash4 = new Hashtable();
		hash4.Add("x",-1.5f);
		hash4.Add("y",0);
		hash4.Add("z",0);
		hash4.Add("time",0.3f);
		hash4.Add("delay",0.15f);
		hash4.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar6, hash4);
		var hash5 = new Hashtable();
		hash5.Add("x",-1.5f);
		hash5.Add("y",0);
		hash5.Add("z",0);
		hash5.Add("time",0.3f);
		hash5.Add("delay",0);
		hash5.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar7, hash5);
		var hash6 = new Hashtable();
		hash6.Add("x",-1.5f);
		hash6.Add("y",0);
		hash6.Add("z",0);
		hash6.Add("time",0.3f);
		hash6.Add("delay",0.1f);
		hash6.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar8, hash6);
		var hash7 = new Hashtable();
		hash7.Add("x",-1.5f);
		hash7.Add("y",0);
		hash7.Add("z",0);
		hash7.Add("time",0.3f);
		hash7.Add("delay",0.15f);
		hash7.Add("easetype",@"easeInExpo");
		iTween.MoveTo(bar9, hash7);
		var hash8 = new Hashtable();
		hash8.Add("x",0);
		hash8.Add("y",1);
		hash8.Add("z",0);
		hash8.Add("time",0.3f);
		hash8.Add("delay",0.1f);
		hash8.Add("easetype",@"easeInExpo");
		iTween.MoveTo(districtNameHolder, hash8);
		var hash9 = new Hashtable();
		hash9.Add("x",1.5f);
		hash9.Add("y",0);
		hash9.Add("z",0);
		hash9.Add("time",0.3f);
		hash9.Add("delay",0.14f);
		hash9.Add("easetype",@"easeInExpo");
		iTween.MoveTo(carSelectorHolder, hash9);
	}
	
	/// <summary>
	/// volLevel must be set before the coroutine starts, because FadeAudio reads it on every pass
	/// of its loop.
	/// </summary>
	public void FadeAudioIn() {
		volLevel = 0.3f;
		StartCoroutine(FadeAudio(1, Fade.In));
	}
	
	public void FadeAudioOut() {
		volLevel = 1;
		StartCoroutine(FadeAudio(1, Fade.Out));
	}
	
	/// <summary>
	/// Each frame this advances i by Time.deltaTime / timer, sets this object's AudioSource volume
	/// to Lerp(start, end, i), and stops once i passes volLevel. A fade in from 0 to 1 with
	/// volLevel 0.3 and timer 1 therefore stops after about 0.3 seconds at a volume near 0.3. A
	/// fade out runs i past 1, and since Mathf.Lerp clamps its factor, the volume falls from 0.7 to
	/// 0 in about one second.
	/// </summary>
	public IEnumerator FadeAudio(float timer, Fade fadeType) {
		float start = fadeType == Fade.In ? 0 : 0.7f;
		float end = fadeType == Fade.In ? 1 : 0;
		float i = 0;
		float step = 1f / timer;
		while (i <= volLevel) {
			i += step * Time.deltaTime;
			audio.volume = Mathf.Lerp(start, end, i);
			yield return null;
		};
	}
	
	/// <summary>
	/// Moves one car toward index 0. While the flag is set, a call returns at once. At index 0 the
	/// index stays 0, but the tween, sound and stats refresh still run.
	/// </summary>
	public IEnumerator MoveElevatorUp() {
		if(elevatorIsAnimating == false) {
			elevatorIsAnimating = true;
			arrowDown.enabled = true;
			curCarIndexNum -= 1;
			if(curCarIndexNum < 0) {
				curCarIndexNum = 0;
			};
			if(curCarIndexNum == 0) {
				arrowUp.enabled = false;
			};
			// Writes the choice back one-based, so index 1 stores 2.
			Globals.curCarNum = Convert.ToInt32(curCarIndexNum + 1);
			float newY = curCarIndexNum * elevatorOffset;
			var hash = new Hashtable();
			hash.Add("x",0);
			hash.Add("y",newY);
			hash.Add("z",0);
			hash.Add("time",0.5f);
			hash.Add("easetype",@"easeInOutExpo");
			iTween.MoveTo(elevator, hash);
			elevator.audio.Play();
			StartCoroutine(UpdateCarStats());
			// The new car is switched on 0.3 seconds into the 0.5-second move, and then all the
			// others are switched off.
			yield return new WaitForSeconds(0.3f);
			if(Globals.curCarNum > 0) {
				var prevCar = carArray[Convert.ToInt32(curCarIndexNum)];
				prevCar.SetActiveRecursively(true);
			};
			ShutOffUnseenCars();
			// The flag clears about 0.6 seconds after the press, just after the elevator tween
			// ends.
			yield return new WaitForSeconds(0.3f);
			elevatorIsAnimating = false;
		};
	}
	
	/// <summary>
	/// Moves one car toward maxNumCars and clamps there. Unlike MoveElevatorUp, it activates the
	/// new car before starting the tween and turns the rest off after 0.2 seconds; the flag clears
	/// about 0.5 seconds after the press.
	/// </summary>
	public IEnumerator MoveElevatorDown() {
		if(elevatorIsAnimating == false) {
			elevatorIsAnimating = true;
			arrowUp.enabled = true;
			curCarIndexNum += 1;
			if(curCarIndexNum > maxNumCars) {
				curCarIndexNum = maxNumCars;
			};
			if(curCarIndexNum == maxNumCars) {
				arrowDown.enabled = false;
			};
			Globals.curCarNum = Convert.ToInt32(curCarIndexNum + 1);
			// This check keeps the index inside the unlocked cars; it fails only if
			// Globals.carsUnlocked has dropped since maxNumCars was read.
			if(Globals.curCarNum <= Globals.carsUnlocked) {
				var nextCar = carArray[Convert.ToInt32(curCarIndexNum)];
				nextCar.SetActiveRecursively(true);
			};
			float newY = curCarIndexNum * elevatorOffset;
			var hash = new Hashtable();
			hash.Add("x",0);
			hash.Add("y",newY);
			hash.Add("z",0);
			hash.Add("time",0.5f);
			hash.Add("easetype",@"easeInOutExpo");
			iTween.MoveTo(elevator, hash);
			elevator.audio.Play();
			StartCoroutine(UpdateCarStats());
			yield return new WaitForSeconds(0.2f);
			ShutOffUnseenCars();
			yield return new WaitForSeconds(0.3f);
			elevatorIsAnimating = false;
		};
	}
	
	/// <summary>
	/// Slides the stat panel to x 0.4 over 0.2 seconds, swaps its texture after 0.3 seconds, then
	/// slides it back to x 0. The index is read after the wait, so after a quick second elevator
	/// move the panel shows the newest car. An index outside 0-6 leaves the texture unchanged.
	/// </summary>
	public IEnumerator UpdateCarStats() {
		var hash = new Hashtable();
		hash.Add("x",0.4f);
		hash.Add("y",0);
		hash.Add("z",0);
		hash.Add("time",0.2f);
		hash.Add("easetype",@"easeInExpo");
		iTween.MoveTo(carStatDisplayGO, hash);
		yield return new WaitForSeconds(0.3f);
		switch(Convert.ToInt32(curCarIndexNum)) {
			case 0:
				carStatDisplay.texture = carStat0;
				break;
			case 1:
				carStatDisplay.texture = carStat1;
				break;
			case 2:
				carStatDisplay.texture = carStat2;
				break;
			case 3:
				carStatDisplay.texture = carStat3;
				break;
			case 4:
				carStatDisplay.texture = carStat4;
				break;
			case 5:
				carStatDisplay.texture = carStat5;
				break;
			case 6:
				carStatDisplay.texture = carStat6;
				break;
		}
		var hash0 = new Hashtable();
		hash0.Add("x",0);
		hash0.Add("y",0);
		hash0.Add("z",0);
		hash0.Add("time",0.2f);
		hash0.Add("easetype",@"easeOutExpo");
		iTween.MoveTo(carStatDisplayGO, hash0);
	}
	
	/// <summary>
	/// Deactivates every unlocked car except the current one. It never activates the current car,
	/// so callers switch that one on themselves. Cars at or past Globals.carsUnlocked are left
	/// alone, and a count above seven would index past carArray.
	/// </summary>
	public void ShutOffUnseenCars() {
		for(var i = 0; i < Globals.carsUnlocked; i++) {
			var targetCar = carArray[i];
			if(i != curCarIndexNum) {
				targetCar.SetActiveRecursively(false);
			};
		};
	}
	
	/// <summary>
	/// dir is compared with the strings right and left through Boo's runtime equality; any other
	/// value leaves the district unchanged but still plays the full sequence. The outgoing
	/// district's three bars slide to x -1.5 while the elevator drops to y -10.
	/// </summary>
	public IEnumerator RotateDistrict(object dir) {
		if(curDistrictIndexNum == 0) {
			var hash = new Hashtable();
			hash.Add("x",-1.5f);
			hash.Add("y",0);
			hash.Add("z",0);
			hash.Add("time",0.3f);
			hash.Add("delay",0.1f);
			hash.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar1, hash);
			var hash0 = new Hashtable();
			hash0.Add("x",-1.5f);
			hash0.Add("y",0);
			hash0.Add("z",0);
			hash0.Add("time",0.3f);
			hash0.Add("delay",0.2f);
			hash0.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar2, hash0);
			var hash1 = new Hashtable();
			hash1.Add("x",-1.5f);
			hash1.Add("y",0);
			hash1.Add("z",0);
			hash1.Add("time",0.3f);
			hash1.Add("delay",0.3f);
			hash1.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar3, hash1);
		};
		if(curDistrictIndexNum == 1) {
			var hash2 = new Hashtable();
			hash2.Add("x",-1.5f);
			hash2.Add("y",0);
			hash2.Add("z",0);
			hash2.Add("time",0.3f);
			hash2.Add("delay",0.1f);
			hash2.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar4, hash2);
			var hash3 = new Hashtable();
			hash3.Add("x",-1.5f);
			hash3.Add("y",0);
			hash3.Add("z",0);
			hash3.Add("time",0.3f);
			hash3.Add("delay",0.2f);
			hash3.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar5, hash3);
			var hash4 = new Hashtable();
			hash4.Add("x",-1.5f);
			hash4.Add("y",0);
			hash4.Add("z",0);
			hash4.Add("time",0.3f);
			hash4.Add("delay",0.3f);
			hash4.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar6, hash4);
		};
		if(curDistrictIndexNum == 2) {
			var hash5 = new Hashtable();
			hash5.Add("x",-1.5f);
			hash5.Add("y",0);
			hash5.Add("z",0);
			hash5.Add("time",0.3f);
			hash5.Add("delay",0.1f);
			hash5.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar7, hash5);
			var hash6 = new Hashtable();
			hash6.Add("x",-1.5f);
			hash6.Add("y",0);
			hash6.Add("z",0);
			hash6.Add("time",0.3f);
			hash6.Add("delay",0.2f);
			hash6.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar8, hash6);
			var hash7 = new Hashtable();
			hash7.Add("x",-1.5f);
			hash7.Add("y",0);
			hash7.Add("z",0);
			hash7.Add("time",0.3f);
			hash7.Add("delay",0.3f);
			hash7.Add("easetype",@"easeInQuad");
			iTween.MoveTo(bar9, hash7);
		};
		var hash8 = new Hashtable();
		hash8.Add("x",0);
		hash8.Add("y",-10);
		hash8.Add("z",0);
		hash8.Add("time",0.4f);
		hash8.Add("easetype",@"easeInExpo");
		iTween.MoveTo(elevator, hash8);
		elevator.audio.Play();
		// The index wraps around: right from 2 gives 0, and left from 0 gives 2.
		if(RuntimeServices.EqualityOperator(dir, @"right")) {
			curDistrictIndexNum += 1;
			if(curDistrictIndexNum > 2) {
				curDistrictIndexNum = 0;
			};
		} else if(RuntimeServices.EqualityOperator(dir, @"left")) {
			curDistrictIndexNum -= 1;
			if(curDistrictIndexNum < 0) {
				curDistrictIndexNum = 2;
			};
		};
		// Waits for the 0.4-second elevator drop before turning the walls, for example to 240
		// degrees for district 2. It then waits out the 0.7-second turn before raising the
		// elevator back to the current car's floor.
		yield return new WaitForSeconds(0.4f);
		var hash9 = new Hashtable();
		hash9.Add("x",0);
		hash9.Add("y",curDistrictIndexNum * 120);
		hash9.Add("z",0);
		hash9.Add("time",0.7f);
		hash9.Add("easetype",@"easeInOutExpo");
		iTween.RotateTo(garageWalls, hash9);
		yield return new WaitForSeconds(0.7f);
		float newY = curCarIndexNum * elevatorOffset;
		var hash10 = new Hashtable();
		hash10.Add("x",0);
		hash10.Add("y",newY);
		hash10.Add("z",0);
		hash10.Add("time",0.5f);
		hash10.Add("easetype",@"easeInOutExpo");
		iTween.MoveTo(elevator, hash10);
		elevator.audio.Play();
		// Brings in the new district's bars and textures while the elevator is rising.
		StartCoroutine(ChangeLevelSelectors());
		SetDistrictOptions();
	}
	
	/// <summary>
	/// First jumps all nine bars to x 1 with zero time, delayed 0.3, 0.4 and 0.5 seconds by their
	/// position within the group. After 0.1 seconds it slides only the current district's three
	/// bars to x 0 over 0.3 seconds with the same delays; nothing here moves the other six back.
	/// </summary>
	public IEnumerator ChangeLevelSelectors() {
		var hash = new Hashtable();
		hash.Add("x",1);
		hash.Add("y",0);
		hash.Add("z",0);
		hash.Add("time",0);
		hash.Add("delay",0.3f);
		hash.Add("easetype",@"spring");
		iTween.MoveTo(bar1, hash);
		var hash0 = new Hashtable();
		hash0.Add("x",1);
		hash0.Add("y",0);
		hash0.Add("z",0);
		hash0.Add("time",0);
		hash0.Add("delay",0.4f);
		hash0.Add("easetype",@"spring");
		iTween.MoveTo(bar2, hash0);
		var hash1 = new Hashtable();
		hash1.Add("x",1);
		hash1.Add("y",0);
		hash1.Add("z",0);
		hash1.Add("time",0);
		hash1.Add("delay",0.5f);
		hash1.Add("easetype",@"spring");
		iTween.MoveTo(bar3, hash1);
		var hash2 = new Hashtable();
		hash2.Add("x",1);
		hash2.Add("y",0);
		hash2.Add("z",0);
		hash2.Add("time",0);
		hash2.Add("delay",0.3f);
		hash2.Add("easetype",@"spring");
		iTween.MoveTo(bar4, hash2);
		var hash3 = new Hashtable();
		hash3.Add("x",1);
		hash3.Add("y",0);
		hash3.Add("z",0);
		hash3.Add("time",0);
		hash3.Add("delay",0.4f);
		hash3.Add("easetype",@"spring");
		iTween.MoveTo(bar5, hash3);
		var hash4 = new Hashtable();
		hash4.Add("x",1);
		hash4.Add("y",0);
		hash4.Add("z",0);
		hash4.Add("time",0);
		hash4.Add("delay",0.5f);
		hash4.Add("easetype",@"spring");
		iTween.MoveTo(bar6, hash4);
		var hash5 = new Hashtable();
		hash5.Add("x",1);
		hash5.Add("y",0);
		hash5.Add("z",0);
		hash5.Add("time",0);
		hash5.Add("delay",0.3f);
		hash5.Add("easetype",@"spring");
		iTween.MoveTo(bar7, hash5);
		var hash6 = new Hashtable();
		hash6.Add("x",1);
		hash6.Add("y",0);
		hash6.Add("z",0);
		hash6.Add("time",0);
		hash6.Add("delay",0.4f);
		hash6.Add("easetype",@"spring");
		iTween.MoveTo(bar8, hash6);
		var hash7 = new Hashtable();
		hash7.Add("x",1);
		hash7.Add("y",0);
		hash7.Add("z",0);
		hash7.Add("time",0);
		hash7.Add("delay",0.5f);
		hash7.Add("easetype",@"spring");
		iTween.MoveTo(bar9, hash7);
		yield return new WaitForSeconds(0.1f);
		// The group follows the district index: 0 uses bars 1-3, 1 uses bars 4-6 and 2 uses bars
		// 7-9. Any other index leaves all nine bars at x 1.
		if(curDistrictIndexNum == 0) {
			var hash8 = new Hashtable();
			hash8.Add("x",0);
			hash8.Add("y",0);
			hash8.Add("z",0);
			hash8.Add("time",0.3f);
			hash8.Add("delay",0.3f);
			hash8.Add("easetype",@"spring");
			iTween.MoveTo(bar1, hash8);
			var hash9 = new Hashtable();
			hash9.Add("x",0);
			hash9.Add("y",0);
			hash9.Add("z",0);
			hash9.Add("time",0.3f);
			hash9.Add("delay",0.4f);
			hash9.Add("easetype",@"spring");
			iTween.MoveTo(bar2, hash9);
			var hash10 = new Hashtable();
			hash10.Add("x",0);
			hash10.Add("y",0);
			hash10.Add("z",0);
			hash10.Add("time",0.3f);
			hash10.Add("delay",0.5f);
			hash10.Add("easetype",@"spring");
			iTween.MoveTo(bar3, hash10);
		};
		if(curDistrictIndexNum == 1) {
			var hash11 = new Hashtable();
			hash11.Add("x",0);
			hash11.Add("y",0);
			hash11.Add("z",0);
			hash11.Add("time",0.3f);
			hash11.Add("delay",0.3f);
			hash11.Add("easetype",@"spring");
			iTween.MoveTo(bar4, hash11);
			var hash12 = new Hashtable();
			hash12.Add("x",0);
			hash12.Add("y",0);
			hash12.Add("z",0);
			hash12.Add("time",0.3f);
			hash12.Add("delay",0.4f);
			hash12.Add("easetype",@"spring");
			iTween.MoveTo(bar5, hash12);
			var hash13 = new Hashtable();
			hash13.Add("x",0);
			hash13.Add("y",0);
			hash13.Add("z",0);
			hash13.Add("time",0.3f);
			hash13.Add("delay",0.5f);
			hash13.Add("easetype",@"spring");
			iTween.MoveTo(bar6, hash13);
		};
		if(curDistrictIndexNum == 2) {
			var hash14 = new Hashtable();
			hash14.Add("x",0);
			hash14.Add("y",0);
			hash14.Add("z",0);
			hash14.Add("time",0.3f);
			hash14.Add("delay",0.3f);
			hash14.Add("easetype",@"spring");
			iTween.MoveTo(bar7, hash14);
			var hash15 = new Hashtable();
			hash15.Add("x",0);
			hash15.Add("y",0);
			hash15.Add("z",0);
			hash15.Add("time",0.3f);
			hash15.Add("delay",0.4f);
			hash15.Add("easetype",@"spring");
			iTween.MoveTo(bar8, hash15);
			var hash16 = new Hashtable();
			hash16.Add("x",0);
			hash16.Add("y",0);
			hash16.Add("z",0);
			hash16.Add("time",0.3f);
			hash16.Add("delay",0.5f);
			hash16.Add("easetype",@"spring");
			iTween.MoveTo(bar9, hash16);
		};
	}
}
