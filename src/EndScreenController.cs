/*
 * Runs the end-of-level screen. Start adds the level score to the total and formats the level
 * time. It then picks the medal texture and the message texts, and updates unlock and medal
 * progress in Globals. Awake first snaps every panel off-screen, and AnimIn tweens them in,
 * showing only the messages whose flags Start set. After one second, Start shows the name field in
 * OnGUI and fetches the leaderboard. SendScoreToLeaderboard posts the score and then rebuilds the
 * rows. AnimOut tweens the panels away, fades the camera and loads the scene chosen by
 * jumpToSection.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EndScreenController : MonoBehaviour {
	
	public GameObject whiteFlash;
	public GameObject coverBG;
	public GameObject ffLogo;
	public GameObject bgBar;
	public GameObject medalAchieved;

	public GameObject message1;
	public GameObject message2;
	public GameObject message3;	
	public GUIText message1Txt;
	public GUIText message2Txt;
	public GUIText message3Txt;
	
	public GUITexture medalAchievedGUITexture;
	public Texture2D goldGUITexture;
	public Texture2D silverGUITexture;
	public Texture2D bronzeGUITexture;

	/// <summary>
	/// AnimOut loads a scene only for "garage", "retry" or "menu"; any other value leaves the
	/// current scene loaded.
	/// </summary>
	public string jumpToSection;
	
	public GameObject subNav;

    /// <summary>
    /// AnimIn reads these flags, so Start must set them before it starts AnimIn. message1 always
    /// tweens in, whatever its flag says.
    /// </summary>
    private bool showMessage1 = true;
    private bool showMessage2;
    private bool showMessage3;

	// leaderboard stuff
	public GameObject leaderboardHolder;
	public GUIText leaderboardItem;
    /// <summary>
    /// Holds the GUIText rows made by ShowLeaderboardScores. ClearLeaderboard destroys exactly
    /// these.
    /// </summary>
    public UnityScript.Lang.Array leaderboardItemsArr;

	/// <summary>
	/// Its audio source is the one FadeAudio changes.
	/// </summary>
	private GameObject mainGO;
    private float minutes;
    private float seconds;
    private float fraction;

    private string minutesDisplay;
    private string secondsDisplay;
    private string fractionDisplay;
	
	public Font inputFont;
	/// <summary>
	/// Until Start sets this, OnGUI draws no name field.
	/// </summary>
	private bool showPlayerName;
	
	// these are variable/simple profanity filters
	private UnityScript.Lang.Array badWordArr = new UnityScript.Lang.Array(new object[]{"ASS", "FUC", "FAG", "FUK", "PUS", "JAP", "JEW", "DIK", "DIC", "TIT", "CUM", "NIG", "NGR", "GAY", "FCK", "CNT", "KUM", "COK", "CLT", "HEB", "JIZ", "KIK", "LEZ", "MUF", "MIK", "NUT", "PIS", "QUF", "QUR", "SHT", "TWT", "VAG", "VAJ", "WOP"});

	
	void  Awake (){

		mainGO = GameObject.Find("MainGO");
		
		// With time 0 these tweens jump straight to the hidden poses. bgBar, ffLogo and
		// leaderboardHolder sit at x 1, subNav at x -1, and the medal and messages at (0.38,
		// -0.68). AnimIn later moves each one to its resting place.
		iTween.MoveTo(bgBar, iTween.Hash("x", 1, "y", 0, "time", 0, "islocal", true, "easetype", "easeOutExpo"));
		iTween.MoveTo(ffLogo, iTween.Hash("x", 1, "y", 0, "time", 0, "islocal", true, "easetype", "easeOutExpo"));
		iTween.MoveTo(medalAchieved, iTween.Hash("x", 0.38f, "y", -0.68f, "islocal", true, "time", 0, "easetype", "easeOutExpo"));
		iTween.MoveTo(message1, iTween.Hash("x", 0.38f, "y", -0.68f, "time", 0, "islocal", true, "easetype", "easeOutExpo"));
		iTween.MoveTo(message2, iTween.Hash("x", 0.38f, "y", -0.68f, "time", 0, "islocal", true, "easetype", "easeOutExpo"));
		iTween.MoveTo(message3, iTween.Hash("x", 0.38f, "y", -0.68f, "time", 0, "islocal", true, "easetype", "easeOutExpo"));
		
        iTween.MoveTo(subNav, iTween.Hash("x", -1, "y", 0, "time", 0, "islocal", true, "easetype", "easeOutExpo"));
		iTween.MoveTo(leaderboardHolder, iTween.Hash("x", 1, "y", 0, "time", 0, "islocal", true, "easetype", "easeOutExpo"));

	}

	public virtual IEnumerator Start (){

		Globals.drivingIsActive = false;
		// This runs once per Start, so the level score is added to the total only once.
		Globals.totalScore += Globals.levelScore;

        minutes = Globals.levelTime / 60;
        seconds = Globals.levelTime % 60;
        // Tenths of a second. A levelTime of 65.37 gives 653.7 % 10 = 3.7, shown floored as 3,
        // which makes "Time: 01:05.3 seconds".
        fraction = (Globals.levelTime * 10) % 10;

        // show leading zero if minutes/seconds is single digit
		minutesDisplay = (minutes >= 10) ? string.Format("{0}",Mathf.Floor(minutes)) : "0" + Mathf.Floor(minutes);
		// Floor is taken only when a part is 10 or more; below 10 a "0" is prefixed to the floored
		// value, e.g. levelTime 65.37 gives minutes 1.08 -> "01", seconds 5.37 -> "05".
		secondsDisplay = (seconds >= 10) ? string.Format("{0}",Mathf.Floor(seconds)) : "0" + Mathf.Floor(seconds);

        message1Txt.text = string.Format("Time: {0}:{1}.{2} seconds", minutesDisplay, secondsDisplay, Mathf.Floor(fraction));
		
		//######  FACEBOOK STUFF #######//
		string facebookMsg = string.Format("Finished Level {0} in {1}:{2}.{3} seconds with a score of {4:#,0}! Beat that!!" ,Globals.curLevel, minutesDisplay, secondsDisplay, Mathf.Floor(fraction), Globals.levelScore);
		// Passes the formatted text to the hosting page's showFBbutton function. The {4:#,0}
		// format groups thousands, so a score of 12345 shows as "12,345".
		Application.ExternalCall("showFBbutton",facebookMsg);
		//##end##//
		
		if(Globals.levelAward == "gold")
			medalAchievedGUITexture.texture = goldGUITexture;
		
		// Only the three medal names change the texture. A "lose" award or any other value keeps
		// the texture set in the inspector.
		if(Globals.levelAward == "silver")
			medalAchievedGUITexture.texture = silverGUITexture;
		
		if(Globals.levelAward == "bronze")
			medalAchievedGUITexture.texture = bronzeGUITexture;

		// if current level is at max level unlocked, is not the last level and was not lost
		if(Globals.curLevel == Globals.levelsUnlocked && Globals.curLevel != Globals.totalLevels && Globals.levelAward != "lose"){
			// The guard lets the unlock run only on the newest unlocked level, and not on the last
			// level or a loss. Replaying an older level unlocks nothing.
			showMessage3 = true;
			message3Txt.text = string.Format(@"{0}", "You've unlocked a new level!");
			UnlockNextLevel();
		}
		
		if(Globals.curLevel == 1){
			showMessage2 = true;
			message2Txt.text = string.Format("Level score: {0:#,0}", Globals.levelScore);
		}
		
		if(Globals.curLevel == 2 && Globals.levelAward != "lose"){
			showMessage2 = true;
			message2Txt.text = string.Format(@"{0}", "You've unlocked the Challenger!");
		}
		
		if(Globals.curLevel == 3){
			if(Globals.levelAward == "lose"){
				showMessage2 = true;
				message2Txt.text = string.Format(@"{0}", "You lost! Try again!");
			} else {
				showMessage2 = true;
				message2Txt.text = string.Format(@"{0}", "You've won the Charger!");
				
				// This raises carsUnlocked from 2 to 3 only. Any higher count is left as it is.
				if(Globals.carsUnlocked == 2)
					Globals.carsUnlocked = 3;
			}
		}
			
		// On the last level this block runs after the others, so its three texts replace any set
		// above.
		if(Globals.curLevel == Globals.totalLevels){
			showMessage1 = true;
			message1Txt.text = string.Format(@"{0}", "Good job! You've taken Rio!");
			
			showMessage2 = true;
			message2Txt.text = string.Format(@"{0}", "You've unlocked Dom's '70 Charger");
			
			showMessage3 = true;
			message3Txt.text = string.Format(@"{0}", "You've unlocked Free Roam Mode!");
		}
		
		// AnimIn starts after 0.05 s and runs alongside Start. Its latest tween begins 1.1 s in,
		// so these tweens are still moving when the leaderboard fetch below begins.
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(AnimIn());
		yield return new WaitForSeconds(1);
		
		// ###LEADERBOARD STUFF### //
		showPlayerName = true;
		
		if(Globals.isInternational){
			// This is a local object found by the name "Leaderboard", not the leaderboardHolder
			// field. Deactivating it hides the leaderboard.
			GameObject leaderboardHolder = GameObject.Find("Leaderboard");
			leaderboardHolder.SetActiveRecursively(false);
		} else
			StartCoroutine(ShowLeaderboardScores());

		SetLevelMedal();

		// if this is last level and game is at last level
		if(Globals.curLevel == Globals.totalLevels && Globals.levelsUnlocked == Globals.totalLevels){
			Globals.levelsUnlocked = Globals.totalLevels;
			Globals.carsUnlocked = 7;
			Globals.curCarNum = 7;
			Globals.freeRoamIsLocked = false;
		}
		
		if(!Globals.isInternational){
			GUIStyle inputStyle = new GUIStyle();
			string stringToEdit = null;
            if (!string.IsNullOrEmpty(Globals.playerName)) {
				stringToEdit = Globals.playerName;
			} else {
				stringToEdit = string.Empty;
			}
			inputStyle.fontSize = 16;
			inputStyle.font = inputFont;
			inputStyle.normal.textColor = Color.white;
			stringToEdit = GUI.TextField(new Rect (600, 190, 100, 20), stringToEdit, 3, inputStyle);
			Globals.playerName = stringToEdit;
		}
	}
	
	/// <summary>
	/// Copies levelAward into the medal slot for the current level and overwrites whatever was
	/// stored, so a bronze replaces an earlier gold. Levels outside 1–9, and awards other than
	/// gold, silver or bronze, change nothing.
	/// </summary>
	public virtual void  SetLevelMedal (){
		
		if(Globals.levelAward == "gold")
		{	
			switch(Globals.curLevel)
			{
				case 1:
					Globals.medalLevel1 = "gold";	
					break;
				case 2:
					Globals.medalLevel2 = "gold";	
					break;
				case 3:
					Globals.medalLevel3 = "gold";	
					break;
				case 4:
					Globals.medalLevel4 = "gold";	
					break;
				case 5:
					Globals.medalLevel5 = "gold";	
					break;
				case 6:
					Globals.medalLevel6 = "gold";	
					break;
				case 7:
					Globals.medalLevel7 = "gold";	
					break;
				case 8:
					Globals.medalLevel8 = "gold";	
					break;
				case 9:
					Globals.medalLevel9 = "gold";	
					break;
			}
		}
		
		if(Globals.levelAward == "silver")
		{	
			switch(Globals.curLevel)
			{
				case 1:
					Globals.medalLevel1 = "silver";	
					break;
				case 2:
					Globals.medalLevel2 = "silver";	
					break;
				case 3:
					Globals.medalLevel3 = "silver";	
					break;
				case 4:
					Globals.medalLevel4 = "silver";	
					break;
				case 5:
					Globals.medalLevel5 = "silver";	
					break;
				case 6:
					Globals.medalLevel6 = "silver";	
					break;
				case 7:
					Globals.medalLevel7 = "silver";	
					break;
				case 8:
					Globals.medalLevel8 = "silver";	
					break;
				case 9:
					Globals.medalLevel9 = "silver";	
					break;
			}
		}
		
		if(Globals.levelAward == "bronze")
		{	
			switch(Globals.curLevel)
			{
				case 1:
					Globals.medalLevel1 = "bronze";	
					break;
				case 2:
					Globals.medalLevel2 = "bronze";	
					break;
				case 3:
					Globals.medalLevel3 = "bronze";	
					break;
				case 4:
					Globals.medalLevel4 = "bronze";	
					break;
				case 5:
					Globals.medalLevel5 = "bronze";	
					break;
				case 6:
					Globals.medalLevel6 = "bronze";	
					break;
				case 7:
					Globals.medalLevel7 = "bronze";	
					break;
				case 8:
					Globals.medalLevel8 = "bronze";	
					break;
				case 9:
					Globals.medalLevel9 = "bronze";	
					break;
			}
		}
	}
	
	/// <summary>
	/// Every branch requires levelsUnlocked to equal curLevel, so each step happens at most once.
	/// For example, finishing level 5 with 5 unlocked gives 6 levels and car 5, and also selects
	/// car 5. Level 9 keeps levelsUnlocked at 9 and opens free roam.
	/// </summary>
	public virtual void  UnlockNextLevel (){
		
		if(Globals.curLevel == 1 && Globals.levelsUnlocked == 1)		
			Globals.levelsUnlocked = 2;
			
		
		if(Globals.curLevel == 2 && Globals.levelsUnlocked == 2){
			Globals.levelsUnlocked = 3;
			Globals.carsUnlocked = 2;
			Globals.curCarNum = 2;
		}
		
		if(Globals.curLevel == 3 && Globals.levelsUnlocked == 3){
			Globals.levelsUnlocked = 4;
			Globals.carsUnlocked = 3;
		}
		
		if(Globals.curLevel == 4 && Globals.levelsUnlocked == 4)
			Globals.levelsUnlocked = 5;
			
		if(Globals.curLevel == 5 && Globals.levelsUnlocked == 5){
			Globals.levelsUnlocked = 6;
			Globals.carsUnlocked = 5;
			Globals.curCarNum = 5;
		}
		
		if(Globals.curLevel == 6 && Globals.levelsUnlocked == 6)
			Globals.levelsUnlocked = 7;
			
		if(Globals.curLevel == 7 && Globals.levelsUnlocked == 7){
			Globals.levelsUnlocked = 8;
			Globals.carsUnlocked = 6;
			Globals.curCarNum = 6;
		}
		
		if(Globals.curLevel == 8 && Globals.levelsUnlocked == 8){
			Globals.levelsUnlocked = 9;
			Globals.carsUnlocked = 6;
			Globals.curCarNum = 6;
		}
		
		if(Globals.curLevel == 9 && Globals.levelsUnlocked == 9){
			Globals.levelsUnlocked = 9;
			Globals.carsUnlocked = 7;
			Globals.curCarNum = 7;
			Globals.freeRoamIsLocked = false;
		}
	}
	
	/// <summary>
	/// Each panel gets its own delay, from 0.2 s up to 1.1 s, so they arrive one after another. The
	/// white flash fades over 0.3 s and is turned off after 1.5 s, once every tween has ended.
	/// </summary>
	public virtual IEnumerator  AnimIn (){
		
		iTween.ColorTo(whiteFlash, new Color(1,1,1,0), 0.3f);
		iTween.MoveTo(bgBar, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.2f, "delay", 0.2f, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(ffLogo, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0.27f, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(medalAchieved, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0.45f, "islocal", true, "easetype", "easeOutExpo"));
		iTween.MoveTo(message1, iTween.Hash("x", 0, "y", 0.02f, "time", 0.25f, "delay", 0.6f, "islocal", true, "easetype", "easeOutExpo"));
		if(showMessage2)
			iTween.MoveTo(message2, iTween.Hash("x", 0, "y", 0.02f, "time", 0.25f, "delay", 0.7f, "islocal", true, "easetype", "easeOutExpo"));
		if(showMessage3)
			iTween.MoveTo(message3, iTween.Hash("x", 0, "y", 0.02f, "time", 0.25f, "delay", 0.8f, "islocal", true, "easetype", "easeOutExpo"));
	
		iTween.MoveTo(subNav, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 1.1f, "islocal", true, "easetype", "spring"));
		
		iTween.MoveTo(leaderboardHolder, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 1.1f, "islocal", true, "easetype", "spring"));

		yield return new WaitForSeconds(1.5f);
		whiteFlash.SetActiveRecursively(false);
	}

	public virtual IEnumerator  AnimOut (){
		
		// subNav leaves to x 1, the side opposite to where Awake hid it. The message delays count
		// down from 0.26 s to 0.2 s, so message3 leaves first.
		iTween.MoveTo(subNav, iTween.Hash("x", 1, "y", 0, "time", 0.2f, "islocal", true, "easetype", "easeInExpo"));
		iTween.MoveTo(medalAchieved, iTween.Hash("x", 0.38f, "y", -0.68f, "time", 0.2f, "islocal", true, "delay", 0.29f, "easetype", "easeInExpo"));
		iTween.MoveTo(message1, iTween.Hash("x", 0.38f, "y", -0.68f, "time", 0.2f, "delay", 0.26f, "islocal", true, "easetype", "easeInExpo"));
		iTween.MoveTo(message2, iTween.Hash("x", 0.38f, "y", -0.68f, "time", 0.2f, "delay", 0.23f, "islocal", true, "easetype", "easeInExpo"));
		iTween.MoveTo(message3, iTween.Hash("x", 0.38f, "y", -0.68f, "time", 0.2f, "delay", 0.2f, "islocal", true, "easetype", "easeInExpo"));

		yield return new WaitForSeconds(0.3f);
		
		// The scene change waits one second after the camera's fadeOut message.
		Camera.main.SendMessage("fadeOut");
		
		yield return new WaitForSeconds(1);

		if(jumpToSection == "garage")
			Application.LoadLevel("HideoutGarage");
		if(jumpToSection == "retry")
			Application.LoadLevel("FastFive");
		if(jumpToSection == "menu")
			Application.LoadLevel("StartScreen");
	}

	public virtual void  FadeAudioOut (){
		StartCoroutine(FadeAudio(1.5f, Fade.Out));
	}
	
	/// <summary>
	/// i rises by deltaTime/timer each frame, so the fade lasts about timer seconds. With timer 1.5
	/// at 60 fps, each frame adds about 0.011. Mathf.Lerp clamps i, so the last pass sets exactly
	/// the end volume. A timer of 0 makes step infinite, so the first frame jumps straight to the
	/// end volume.
	/// </summary>
	public virtual IEnumerator  FadeAudio (float timer, Fade fadeType){
		
		float start = fadeType == Fade.In ? 0.0f : 1.0f;
		float end = fadeType == Fade.In ? 1.0f : 0.0f;
		float i = 0.0f;
		float step = 1.0f/timer;
		
		while (i <= 1.0f) {
			i += step * Time.deltaTime;
			mainGO.audio.volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}

	/// <summary>
	/// Destroys the row objects that ShowLeaderboardScores made, however many it filled.
	/// </summary>
	public virtual void  ClearLeaderboard (){
		for(int i=0; i<leaderboardItemsArr.length; i++)
			Destroy(((GUIText)leaderboardItemsArr[i]).gameObject);
	}
	
	public virtual IEnumerator  ShowLeaderboardScores (){
		// Each call starts a new array. If the request fails, the array stays empty and
		// ClearLeaderboard has nothing to destroy.
		leaderboardItemsArr = new UnityScript.Lang.Array();
		
		int randNum = Random.Range(1, 100000);
        string URL_xml = @"unityapi/getUserInfo/";

		// Start a download of the given URL
		WWW tWWW = new WWW (URL_xml);
		yield return tWWW;
		
		if(tWWW.error != null) {
			print("error loading xml");
		} else {

			XMLParser parser = new XMLParser();
			XMLNode node = parser.Parse(tWWW.text);		
			
			// The code reads exactly ten entries. Row i sits at y = -0.042 × i, so rows run from 0
			// down to -0.378, all at z 200.
			for(int i=0; i<10; i++){
				leaderboardItemsArr[i] = Instantiate(leaderboardItem, new Vector3(0, (-.042f*i), 200), transform.rotation);
				
				// Takes the first "leaderboards" element, then the i-th "score" child, and reads
				// its username and score attributes.
				object username = ((IDictionary)((IList)((IDictionary)((IList)node["leaderboards"])[0])["score"])[i])["@username"];
				object score = ((IDictionary)((IList)((IDictionary)((IList)node["leaderboards"])[0])["score"])[i])["@score"];
				
		        int count = i + 1;
	            ((GUIText)leaderboardItemsArr[i]).text = string.Format(@"{0}.     {1}        {2}", count, username, score);

			}
		}
	}
	
	/// <summary>
	/// OnGUI runs on every GUI event. The typed text is written back to Globals.playerName each
	/// time, so that field holds the edit state between calls. The TextField limit keeps the name
	/// to at most 3 characters.
	/// </summary>
	public virtual void  OnGUI (){
	
		if(showPlayerName){	
			GUIStyle inputStyle = new GUIStyle();
			string stringToEdit = null;
            if (!string.IsNullOrEmpty(Globals.playerName)) {
				stringToEdit = Globals.playerName;
			} else {
				stringToEdit = string.Empty;
			}
			inputStyle.fontSize = 16;
			inputStyle.font = inputFont;
			inputStyle.normal.textColor = Color.white;
			stringToEdit = GUI.TextField(new Rect (600, 190, 100, 20), stringToEdit, 3, inputStyle);
			Globals.playerName = stringToEdit;
		}
		// The cursor is unlocked again on every GUI event.
		Screen.lockCursor = false;

	}
	
	public virtual IEnumerator  SendScoreToLeaderboard (){
		
        string highscore_url = Globals.URL_leaderboardSendData;

		// check playerName for odd stuff here
		for(int i=0; i<badWordArr.length; i++){
			if(Globals.playerName.ToUpper() == (string)badWordArr[i])
				Globals.levelScore = 0;
		}
			
		WWWForm form = new WWWForm();
		form.AddField("username", Globals.playerName);
		form.AddField("score",Globals.levelScore);
		form.AddField("level",Globals.curLevel);
		
		WWW download = new WWW(highscore_url, form);
		yield return download;
		
		// If the post fails, the old rows stay on screen. If it succeeds, they are destroyed and
		// loaded again.
		if(!string.IsNullOrEmpty(download.error)) {
			yield break;
		} else {
			ClearLeaderboard();
			StartCoroutine(ShowLeaderboardScores());
		}
    }
}
