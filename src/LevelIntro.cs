/*
 * Plays a short level intro. Two panels start off screen, slide together showing the current
 * level's title and directions, hold, then slide apart before the whole object is destroyed. Awake
 * places the panels before the first frame. Start runs as a coroutine: it picks textures from
 * Globals.curLevel and then drives the timed iTween moves.
 */
using System.Collections;
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LevelIntro : MonoBehaviour
{
	public GameObject levelIntroTop;

	public GameObject levelIntroBottom;

	public GUITexture levelTitleGUITexture;

	public GUITexture levelDirectionGUITexture;

	public Texture2D levelTitle1;

	public Texture2D levelDirections1;

	public Texture2D levelTitle2;

	public Texture2D levelDirections2;

	public Texture2D levelTitle3;

	public Texture2D levelDirections3;

	public Texture2D levelTitle4;

	public Texture2D levelDirections4;

	public Texture2D levelTitle5;

	public Texture2D levelDirections5;

	public Texture2D levelTitle6;

	public Texture2D levelDirections6;

	public Texture2D levelTitle7;

	public Texture2D levelDirections7;

	public Texture2D levelTitle8;

	public Texture2D levelDirections8;

	public Texture2D levelTitle9;

	public Texture2D levelDirections9;

	public virtual void Awake()
	{
		// Awake runs before Start, so both panels sit at y 0.5 and -0.5 before any tween reads
		// them. Transform positions are structs, so each one is edited as a copy and then assigned
		// back.
		Vector3 topPosition = levelIntroTop.transform.position;
		topPosition.y = 0.5f;
		levelIntroTop.transform.position = topPosition;
		Vector3 bottomPosition = levelIntroBottom.transform.position;
		bottomPosition.y = -0.5f;
		levelIntroBottom.transform.position = bottomPosition;
	}

	public virtual IEnumerator Start()
	{
		// Only values 1 to 9 match; any other curLevel leaves whatever textures the GUITextures
		// already had.
		if (Globals.curLevel == 1)
		{
			levelTitleGUITexture.texture = levelTitle1;
			levelDirectionGUITexture.texture = levelDirections1;
		}
		if (Globals.curLevel == 2)
		{
			levelTitleGUITexture.texture = levelTitle2;
			levelDirectionGUITexture.texture = levelDirections2;
		}
		if (Globals.curLevel == 3)
		{
			levelTitleGUITexture.texture = levelTitle3;
			levelDirectionGUITexture.texture = levelDirections3;
		}
		if (Globals.curLevel == 4)
		{
			levelTitleGUITexture.texture = levelTitle4;
			levelDirectionGUITexture.texture = levelDirections4;
		}
		if (Globals.curLevel == 5)
		{
			levelTitleGUITexture.texture = levelTitle5;
			levelDirectionGUITexture.texture = levelDirections5;
		}
		if (Globals.curLevel == 6)
		{
			levelTitleGUITexture.texture = levelTitle6;
			levelDirectionGUITexture.texture = levelDirections6;
		}
		if (Globals.curLevel == 7)
		{
			levelTitleGUITexture.texture = levelTitle7;
			levelDirectionGUITexture.texture = levelDirections7;
		}
		if (Globals.curLevel == 8)
		{
			levelTitleGUITexture.texture = levelTitle8;
			levelDirectionGUITexture.texture = levelDirections8;
		}
		if (Globals.curLevel == 9)
		{
			levelTitleGUITexture.texture = levelTitle9;
			levelDirectionGUITexture.texture = levelDirections9;
		}
		// Both panels ease to y 0 after a 0.2 s delay, taking 0.3 s, so they meet about 0.5 s into
		// the coroutine.
		iTween.MoveTo(levelIntroTop, new Hash { { "y", 0 }, { "time", 0.3f }, { "delay", 0.2f }, { "easetype", "easeOutExpo" } });
		iTween.MoveTo(levelIntroBottom, new Hash { { "y", 0 }, { "time", 0.3f }, { "delay", 0.2f }, { "easetype", "easeOutExpo" } });
		// The 3 s wait counts from when the tweens were started, so the panels rest closed for
		// about 2.5 s.
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(levelIntroTop, new Hash { { "y", 0.5f }, { "time", 0.3f }, { "easetype", "easeInOutQuad" } });
		iTween.MoveTo(levelIntroBottom, new Hash { { "y", -0.5f }, { "time", 0.3f }, { "easetype", "easeInOutQuad" } });
		// Waiting 0.5 s lets the 0.3 s exit tweens finish before the object is destroyed.
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}
