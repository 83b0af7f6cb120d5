/*
 * Runs a race scene. Awake picks the level and hides the other levels. Start spawns the chosen
 * car, points the follow camera at it and, outside free roam, shows a level intro before starting
 * the race timer. While the timer runs, Update turns the elapsed time into a
 * minutes:seconds.tenths readout, and StopTimer compares the final time with three per-level
 * thresholds to pick a gold, silver, bronze or lose award before opening the end screen. Most
 * state is shared with other scripts through static fields on Globals, and money pickups call
 * HitMoney to add score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MainGame : MonoBehaviour
{
	public GameObject freeRoamSetup;
	public GameObject car_charger;
	public GameObject car_challenger;
	public GameObject car_porsche;
	public GameObject car_gt40;
	public GameObject car_policeCharger;
	public GameObject car_skyline;
	public GameObject car_classicCharger;
	public GameObject levelsHolder;
	public GUIText scoreDisplay;
	public GameObject endScreen;
	public GameObject levelIntro;
	public GameObject HUDlowerBar;
	public GameObject whiteFlashRespawn;
	public GameObject introSequence;
	public GUITexture timerBarBG;
	public AudioClip moneyAudioClip;
	private AudioSource moneyAudioSource;
	private object mainCar;
	/// <summary>
	/// Held as object, so the camera's components are reached through late-bound calls by member
	/// name rather than typed access.
	/// </summary>
	private object mainCam;
	private GameObject spawnPoint;
	private GameObject camTarget;
	private float activeCamNum;
	private object camSmoothFollow;
	public GUIText guiTimer;
	/// <summary>
	/// startTime is the Time.time when StartTimer ran; playTime is the seconds since then,
	/// refreshed each frame while timerIsOn is set.
	/// </summary>
	private float startTime;
	private float minutes;
	private float seconds;
	private float fraction;
	private float playTime;
	private string minutesDisplay;
	private string secondsDisplay;
	private string fractionDisplay;
	private bool timerIsOn;
	private GameObject go321GO;
	private GameObject levelEndScreen;
	private string gameMode;
	/// <summary>
	/// Finish times in seconds, where a time strictly below a threshold earns that award; SetLevel
	/// overwrites them for levels 1 to 9, while level 0 keeps the values assigned in the Inspector.
	/// </summary>
	public float targetTimeGold;
	public float targetTimeSilver;
	public float targetTimeBronze;
	private string awardType;
	public MainGame()
	{
		activeCamNum = 1;
	}

	public void Awake()
	{
		Globals.isInternational = false;
		Screen.lockCursor = false;
		Globals.user_systemMemory = SystemInfo.systemMemorySize;
		// Played by HitMoney on each money pickup; loop and playOnAwake are off so it sounds only
		// when triggered.
		moneyAudioSource = ((AudioSource)gameObject.AddComponent(typeof(AudioSource)));
		moneyAudioSource.loop = false;
		moneyAudioSource.playOnAwake = false;
		moneyAudioSource.clip = moneyAudioClip;
		moneyAudioSource.volume = 0.4f;
		// Any level past 1 skips the intro, so the intro can run only for levels 0 and 1.
		if ((Globals.curLevel > 1))
		{
			Globals.showIntro = false;
		}
		if (!Globals.showIntro)
		{
			Globals.isMute = false;
		}
		// Levels 6 and 7 use car 5 whatever was chosen, and Start then spawns that car.
		if (((Globals.curLevel == 6) || (Globals.curLevel == 7)))
		{
			Globals.curCarNum = 5;
		}
		// Runs in Awake so gameMode and the target times are set before Start can call StartTimer.
		SetLevel();
	}

	public void OnMouseDown()
	{
		Screen.lockCursor = false;
	}

	/// <summary>
	/// Runs as a coroutine: in race mode it pauses three seconds after spawning the level intro
	/// before enabling driving and starting the clock.
	/// </summary>
	public IEnumerator Start()
	{
		Application.ExternalCall("hideFBbutton");
		Globals.levelScore = 0;
		Globals.isPaused = false;
		Globals.isMute = false;
		audio.mute = false;
		Camera.main.SendMessage("fadeIn");
		spawnPoint = GameObject.Find("SpawnPoint");
		mainCam = GameObject.Find("Main Camera");
		// Both branches set Simple quality and a 3600 far clip plane; only machines under 8000 MB
		// of memory also lose the bloom and contrast effects.
		if ((Globals.user_systemMemory >= 8000))
		{
			QualitySettings.currentLevel = QualityLevel.Simple;
			Camera.main.farClipPlane = 3600f;
		}
		else
		{
			RuntimeServices.SetProperty((RuntimeServices.Invoke(mainCam, "GetComponent", new object[]
			{
				typeof(BloomAndFlares)
			})), "enabled", false);
			RuntimeServices.SetProperty((RuntimeServices.Invoke(mainCam, "GetComponent", new object[]
			{
				typeof(ContrastStretchEffect)
			})), "enabled", false);
			QualitySettings.currentLevel = QualityLevel.Simple;
			Camera.main.farClipPlane = 3600f;
		}
		// With the intro, the main camera is switched off, no car is spawned, and the intro
		// sequence is spawned only if one is not already in the scene.
		if (Globals.showIntro)
		{
			UnityRuntimeServices.Invoke(mainCam, "SetActiveRecursively", new object[]
			{
				false
			}, typeof(MonoBehaviour));
			GameObject introSeq = GameObject.Find("IntroSequence");
			if (!introSeq)
			{
				Instantiate(introSequence, transform.position, transform.rotation);
			}
			freeRoamSetup.SetActiveRecursively(true);
		}
		else
		{
			// Car numbers 1 to 7 map to the car prefab fields in declaration order; the NOS can
			// looks the car up by the same numbering.
			switch (Globals.curCarNum)
			{
				case 1:
					mainCar = Instantiate(car_charger, spawnPoint.transform.position, spawnPoint.transform.rotation);
					break;
				case 2:
					mainCar = Instantiate(car_challenger, spawnPoint.transform.position, spawnPoint.transform.rotation);
					break;
				case 3:
					mainCar = Instantiate(car_porsche, spawnPoint.transform.position, spawnPoint.transform.rotation);
					break;
				case 4:
					mainCar = Instantiate(car_gt40, spawnPoint.transform.position, spawnPoint.transform.rotation);
					break;
				case 5:
					mainCar = Instantiate(car_policeCharger, spawnPoint.transform.position, spawnPoint.transform.rotation);
					break;
				case 6:
					mainCar = Instantiate(car_skyline, spawnPoint.transform.position, spawnPoint.transform.rotation);
					break;
				case 7:
					mainCar = Instantiate(car_classicCharger, spawnPoint.transform.position, spawnPoint.transform.rotation);
					break;
			}
			GameObject headLight = GameObject.Find("Headlight");
			if (headLight)
			{
				if ((Globals.curLevel == 2))
				{
					headLight.SetActiveRecursively(false);
				}
				else
				{
					headLight.SetActiveRecursively(false);
				}
			}
			// The follow camera targets the object named CamTarget, which is looked up after the
			// car is spawned.
			camSmoothFollow = UnityRuntimeServices.Invoke(mainCam, "GetComponent", new object[]
			{
				typeof(SmoothFollow)
			}, typeof(MonoBehaviour));
			RuntimeServices.SetProperty(camSmoothFollow, "enabled", true);
			camTarget = GameObject.Find("CamTarget");
			RuntimeServices.SetProperty(camSmoothFollow, "target", camTarget.transform);
			audio.Play();
			// Free roam starts driving at once with no timer, while race mode waits for the intro
			// first.
			if (Globals.isInFreeRoam)
			{
				Globals.drivingIsActive = true;
				iTween.MoveTo(HUDlowerBar, iTween.Hash("y", 0, "time", 0.3f, "easetype", "easeOutQuad"));
			}
			else
			{
				Instantiate(levelIntro, transform.position, transform.rotation);
				yield return new WaitForSeconds(3);
				iTween.MoveTo(HUDlowerBar, iTween.Hash("y", 0, "time", 0.3f, "easetype", "easeOutQuad"));
				Globals.drivingIsActive = true;
				StartTimer();
			}
		}
		// Leaderboard URLs load on every path, after the three-second wait in race mode.
		StartCoroutine_Auto(GetLeaderboardURLs());
	}

	/// <summary>
	/// Reads xml/config.xml and copies two leaderboard URLs into Globals; on a load error it only
	/// prints, leaving the URLs as they were.
	/// </summary>
	public IEnumerator GetLeaderboardURLs()
	{
		string URL_xml = "xml/config.xml";
		WWW tWWW = new WWW(URL_xml);
		yield return tWWW;
		if ((tWWW.error != null))
		{
			print("error loading xml");
		}
		else
		{
			XMLParser parser = new XMLParser();
			XMLNode node = parser.Parse(tWWW.text);
			// Walks config[0].leaderboard[0].leaderboardSendData[0]._text in the parsed tree, so
			// each element is a list with its text under _text; the next line does the same for
			// leaderboardGetData.
			Globals.URL_leaderboardSendData = ((string)RuntimeServices.Coerce(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(((Hashtable)node)["config"], string.Empty, new object[]{0}), string.Empty, new object[]{"leaderboard"}), string.Empty, new object[]{0}), string.Empty, new object[]{"leaderboardSendData"}), string.Empty, new object[]{0}), string.Empty, new object[]{"_text"}), typeof(string)));
			Globals.URL_leaderboardGetData = ((string)RuntimeServices.Coerce(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(RuntimeServices.GetSlice(((Hashtable)node)["config"], string.Empty, new object[]{0}), string.Empty, new object[]{"leaderboard"}), string.Empty, new object[]{0}), string.Empty, new object[]{"leaderboardGetData"}), string.Empty, new object[]{0}), string.Empty, new object[]{"_text"}), typeof(string)));
		}
	}

	/// <summary>
	/// Acts only when the intro is not shown. In race mode it makes sure a levels holder exists,
	/// picks LevelN by Globals.curLevel along with its mode and targets, deactivates the other
	/// levels from 0 to totalLevels, then activates the chosen one.
	/// </summary>
	public void SetLevel()
	{
		GameObject levelGO = null;
		if (!Globals.showIntro)
		{
			if (!Globals.isInFreeRoam)
			{
				freeRoamSetup.SetActiveRecursively(false);
				GameObject levelsHolderGO = GameObject.Find("LevelsHolder");
				if (!levelsHolderGO)
				{
					Instantiate(levelsHolder, transform.position, transform.rotation);
				}
				switch (Globals.curLevel)
				{
					case 0:
					{
						levelGO = GameObject.Find("Level0");
						gameMode = "tutorial";
						break;
					}
					case 1:
					{
						levelGO = GameObject.Find("Level1");
						gameMode = "timeTrial";
						targetTimeGold = 47;
						targetTimeSilver = 52;
						targetTimeBronze = 57;
						break;
					}
					case 2:
					{
						levelGO = GameObject.Find("Level2");
						gameMode = "pinkSlip";
						targetTimeGold = 48;
						targetTimeSilver = 52;
						targetTimeBronze = 57;
						break;
					}
					case 3:
					{
						levelGO = GameObject.Find("Level3");
						gameMode = "timeTrial";
						targetTimeGold = 10;
						targetTimeSilver = 10.5f;
						targetTimeBronze = 10.9f;
						break;
					}
					case 4:
					{
						levelGO = GameObject.Find("Level4");
						gameMode = "timeTrial";
						targetTimeGold = 80;
						targetTimeSilver = 87;
						targetTimeBronze = 95;
						break;
					}
					case 5:
					{
						levelGO = GameObject.Find("Level5");
						gameMode = "timeTrial";
						targetTimeGold = 60;
						targetTimeSilver = 70;
						targetTimeBronze = 80;
						break;
					}
					case 6:
					{
						levelGO = GameObject.Find("Level6");
						gameMode = "timeTrial";
						targetTimeGold = 45;
						targetTimeSilver = 50;
						targetTimeBronze = 55;
						break;
					}
					case 7:
					{
						levelGO = GameObject.Find("Level7");
						gameMode = "timeTrial";
						targetTimeGold = 45;
						targetTimeSilver = 51;
						targetTimeBronze = 58;
						break;
					}
					case 8:
					{
						levelGO = GameObject.Find("Level8");
						gameMode = "timeTrial";
						targetTimeGold = 75;
						targetTimeSilver = 82;
						targetTimeBronze = 90;
						break;
					}
					case 9:
					{
						levelGO = GameObject.Find("Level9");
						gameMode = "timeTrial";
						targetTimeGold = 75;
						targetTimeSilver = 80;
						targetTimeBronze = 85;
						break;
					}
				}
				// GameObject.Find sees only active objects, so levels that are already inactive
				// come back null and are skipped.
				for (int i = 0; i <= Globals.totalLevels; i++)
				{
					string levelName = "Level" + i;
					if (i != Globals.curLevel)
					{
						GameObject otherLevel = GameObject.Find(levelName);
						if (otherLevel)
						{
							otherLevel.SetActiveRecursively(false);
						}
					}
				}
				levelGO.SetActiveRecursively(true);
			}
			else if (Globals.isInFreeRoam)
			{
				// A single space clears the timer text and the bar background is hidden, since
				// free roam has no clock.
				guiTimer.text = " ";
				timerBarBG.enabled = false;
				freeRoamSetup.SetActiveRecursively(true);
			}
		}
	}

	/// <summary>
	/// Blanks the readout until the first Update writes the time; the clock counts from this call.
	/// </summary>
	public void StartTimer()
	{
		guiTimer.text = " ";
		timerIsOn = true;
		startTime = Time.time;
	}

	/// <summary>
	/// Guarded by timerIsOn, so a second call does nothing. The award starts as lose and each
	/// faster threshold met overwrites it, so the best one wins: on level 1 a time of 50 s is under
	/// 57 and 52 but not 47, giving silver.
	/// </summary>
	public void StopTimer()
	{
		if (timerIsOn)
		{
			activeCamNum = 2;
			timerIsOn = false;
			awardType = "lose";
			if (!(playTime >= targetTimeBronze))
			{
				awardType = "bronze";
			}
			if (!(playTime >= targetTimeSilver))
			{
				awardType = "silver";
			}
			if (!(playTime >= targetTimeGold))
			{
				awardType = "gold";
			}
			Globals.levelTime = playTime;
			Globals.levelAward = awardType;
			ShowEndScreen();
		}
	}

	/// <summary>
	/// Finishing the level whose number equals totalLevels unlocks free roam.
	/// </summary>
	public void ShowEndScreen()
	{
		Globals.drivingIsActive = false;
		Instantiate(endScreen, transform.position, transform.rotation);
		if ((Globals.curLevel == Globals.totalLevels))
		{
			Globals.freeRoamIsLocked = false;
		}
	}

	/// <summary>
	/// Spawns the flash, fades it to transparent white over 0.4 s, then deactivates it once the
	/// fade is done.
	/// </summary>
	public IEnumerator ShowWhiteFlash()
	{
		object whiteFlash = Instantiate(whiteFlashRespawn, transform.position, transform.rotation);
		iTween.ColorTo((GameObject)whiteFlash, new Color(1, 1, 1, 0), 0.4f);
		yield return new WaitForSeconds(0.4f);
		UnityRuntimeServices.Invoke(whiteFlash, "SetActiveRecursively", new object[]
		{
			false
		}, typeof(MonoBehaviour));
	}

	public void UpdateScore()
	{
		// Formats with thousands grouping, so 120000 shows as 120,000 under an English culture.
		scoreDisplay.text = string.Format("{0:#,0}", Globals.levelScore);
	}

	public void Update()
	{
		if (timerIsOn)
		{
			// Example: playTime 75.34 gives minutes 1.2557, seconds 15.34 and fraction 3.4 (753.4
			// mod 10), shown as 01:15.3 once each is floored.
			playTime = Time.time - startTime;
			minutes = playTime / 60;
			seconds = playTime % 60;
			fraction = playTime * 10 % 10;
			// Values under 10 get a leading zero, so 9.5 becomes "09".
			if ((minutes >= 10))
			{
				minutesDisplay = string.Format("{0}", Mathf.Floor(minutes));
			}
			else
			{
				minutesDisplay = "0" + Mathf.Floor(minutes);
			}
			if ((seconds >= 10))
			{
				secondsDisplay = string.Format("{0}", Mathf.Floor(seconds));
			}
			else
			{
				secondsDisplay = "0" + Mathf.Floor(seconds);
			}
			guiTimer.text = string.Format("{0}:{1}.{2}", minutesDisplay, secondsDisplay, Mathf.Floor(fraction));
		}
	}

	/// <summary>
	/// Each pickup adds 10000, refreshes the score text and plays the pickup sound.
	/// </summary>
	public void HitMoney()
	{
		Globals.levelScore += 10000;
		UpdateScore();
		moneyAudioSource.Play();
	}
}
