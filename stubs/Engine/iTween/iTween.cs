// Stand-in for the iTween tween library: each tween is a component on its target that runs in the
// frame loop on scaled time, starts from the value at the end of its delay, ends exactly on its
// target and then sends its oncomplete message. A tween that starts stops the older running tweens
// of its kind on that object. Keys are case-insensitive; with no ease named, iTween eases out (easeOutExpo).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private string kind;
	private Hashtable args;
	private float time, delay, waited, elapsed;
	private bool begun, finished, local;
	private Vector3 fromVector, toVector;
	private Color fromColor, toColor;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ColorTo(GameObject target, Color color, float time) { Launch(target, "color", Hash("color", color, "time", time)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	public static void PutOnPath(GameObject target, Transform[] path, float percent)
	{
		target.transform.position = PointOnPath(path, percent);
	}

	/// <summary>The point at a fraction along the path's nodes.</summary>
	public static Vector3 PointOnPath(Transform[] path, float percent)
	{
		float at = Mathf.Clamp01(percent) * (path.Length - 1);
		int i = Math.Min((int)at, path.Length - 2);
		return Vector3.Lerp(path[i].position, path[i + 1].position, at - i);
	}

	/// <summary>Draws the path in the editor; there is no editor here.</summary>
	public static void DrawPath(Transform[] path) { }

	private static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = new iTween { kind = kind, args = new Hashtable(args, StringComparer.OrdinalIgnoreCase), awoken = true };
		tween.time = tween.Number("time", 1);
		tween.delay = tween.Number("delay", 0);
		tween.local = tween.args["islocal"] is true;
		target.Attach(tween);
		if (tween.delay <= 0) tween.Begin();
	}

	private float Number(string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	private Vector3 Axes(Vector3 from)
	{
		return new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
	}

	private void Begin()
	{
		begun = true;
		foreach (iTween other in gameObject.components.OfType<iTween>().ToList())
			if (other != this && other.kind == kind && other.begun && !other.finished) other.Stop();
		switch (kind)
		{
			case "move":
				fromVector = local ? transform.localPosition : transform.position;
				toVector = Axes(fromVector);
				break;
			case "rotate":
				fromVector = local ? transform.localEulerAngles : transform.eulerAngles;
				Vector3 to = Axes(fromVector);
				toVector = new Vector3(fromVector.x + Mathf.DeltaAngle(fromVector.x, to.x), fromVector.y + Mathf.DeltaAngle(fromVector.y, to.y), fromVector.z + Mathf.DeltaAngle(fromVector.z, to.z));
				break;
			case "color":
				fromColor = guiTexture ? guiTexture.color : renderer.material.color;
				toColor = (Color)args["color"];
				break;
			case "value":
				fromVector = new Vector3(Number("from", 0), 0, 0);
				toVector = new Vector3(Number("to", 0), 0, 0);
				break;
		}
		if (time <= 0) Finish();
	}

	private void Stop()
	{
		finished = true;
		Destroy(this);
	}

	public void Update()
	{
		if (finished) return;
		if (!begun)
		{
			waited += Time.deltaTime;
			if (waited >= delay - 1e-4f) Begin();
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed >= time - 1e-4f) Finish();
		else Apply(Ease(elapsed / time));
	}

	private void Finish()
	{
		Apply(1);
		Stop();
		if (args["oncomplete"] is string message) gameObject.SendMessage(message);
	}

	private void Apply(float e)
	{
		Vector3 v = e == 1 ? toVector : fromVector + (toVector - fromVector) * e;
		switch (kind)
		{
			case "move":
				if (local) transform.localPosition = v;
				else transform.position = v;
				break;
			case "rotate":
				if (local) transform.localEulerAngles = v;
				else transform.eulerAngles = v;
				break;
			case "color":
				Color c = e == 1 ? toColor : Color.Lerp(fromColor, toColor, e);
				if (guiTexture) guiTexture.color = c;
				else renderer.material.color = c;
				break;
			case "value":
				if (args["onupdate"] is string message) gameObject.SendMessage(message, v.x);
				break;
		}
	}

	/// <summary>The named ease curves, from 0 at the start to 1 at the end; easeOutExpo when none is named.</summary>
	private float Ease(float p)
	{
		switch ((args["easetype"] as string ?? "easeOutExpo").ToLowerInvariant())
		{
			case "spring": return (MathF.Sin(p * MathF.PI * (0.2f + 2.5f * p * p * p)) * MathF.Pow(1 - p, 2.2f) + p) * (1 + 1.2f * (1 - p));
			case "easeinquad": return p * p;
			case "easeoutquad": return p * (2 - p);
			case "easeinoutquad": return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
			case "easeinexpo": return MathF.Pow(2, 10 * (p - 1));
			case "easeinoutexpo": return p < 0.5f ? MathF.Pow(2, 20 * p - 10) / 2 : 1 - MathF.Pow(2, 10 - 20 * p) / 2;
			case "easeoutback": return 1 + 2.70158f * MathF.Pow(p - 1, 3) + 1.70158f * MathF.Pow(p - 1, 2);
			case "bounce":
				if (p < 1 / 2.75f) return 7.5625f * p * p;
				if (p < 2 / 2.75f) return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
				if (p < 2.5f / 2.75f) return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
				return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
			case "easeoutexpo": return 1 - MathF.Pow(2, -10 * p);
			default: return p;
		}
	}
}
