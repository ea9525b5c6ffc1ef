// Stand-in for the iTween tweening library: a small working replacement with a linear curve, run on game time by a component on the moved object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float time = 1, delay, elapsed;
	bool pingPong;
	Vector3 amount, startPosition, startScale;
	Quaternion startRotation;
	float startAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves by x, y, z along the object's own axes.</summary>
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "move", args); }
	/// <summary>Turns by x, y, z whole turns (0.25 is 90 degrees).</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	/// <summary>Starts at the given scale and returns to the object's own.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scaleFrom", args); }
	/// <summary>Fades the GUITexture's colour alpha to the given one.</summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	/// <summary>Adds the amount to the scale and swings back.</summary>
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punchScale", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay")) tween.delay = Convert.ToSingle(args["delay"]);
		tween.pingPong = (string)args["loopType"] == "pingPong";
		Transform t = target.transform;
		tween.amount = new Vector3(Value("x", 0, args), Value("y", 0, args), Value("z", 0, args));
		tween.startPosition = t.localPosition;
		tween.startRotation = t.localRotation;
		tween.startScale = t.localScale;
		if (kind == "scaleFrom")
		{
			tween.amount = new Vector3(Value("x", t.localScale.x, args), Value("y", t.localScale.y, args), Value("z", t.localScale.z, args));
			t.localScale = tween.amount;
		}
		GUITexture texture = target.GetComponent<GUITexture>();
		if (texture != null) tween.startAlpha = texture.color.a;
	}

	static float Value(string key, float fallback, Hashtable args)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float run = elapsed - delay;
		if (run < 0) return;
		float f = Math.Min(run / time, 1);
		if (pingPong)
		{
			f = (run / time) % 2;
			if (f > 1) f = 2 - f;
		}
		Transform t = transform;
		if (kind == "move") t.localPosition = startPosition + startRotation * (amount * f);
		if (kind == "rotate") t.localRotation = startRotation * Quaternion.Euler(amount * (360 * f));
		if (kind == "scaleFrom") t.localScale = amount + (startScale - amount) * f;
		if (kind == "punchScale") t.localScale = startScale + amount * (1 - f);
		if (kind == "fade")
		{
			GUITexture texture = GetComponent<GUITexture>();
			Color c = texture.color;
			c.a = startAlpha + (Value("alpha", startAlpha, args) - startAlpha) * f;
			texture.color = c;
		}
		if (!pingPong && run >= time) Destroy(this);
	}
}
