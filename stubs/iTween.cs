// Stand-in for iTween, a third-party tween library: MoveTo, FadeTo and ScaleTo over time with a few easings.
// Each tween is a component on its object; it starts after "delay", runs over "time" and ends exactly on its
// target, and a new tween of the same kind on an object replaces the one running there.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static List<iTween> running = new List<iTween>();
	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves the x and y that the hash names of transform.position.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	/// <summary>Fades the alpha of the object's GUITexture colour.</summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	/// <summary>Scales the x and y that the hash names of localScale.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		running.RemoveAll(t => !t);
		foreach (iTween old in running.FindAll(t => t.gameObject == target && t.kind == kind)) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		running.Add(tween);
	}

	float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	Vector3 Current()
	{
		if (kind == "move") return transform.position;
		if (kind == "scale") return transform.localScale;
		return new Vector3(gameObject.guiTexture.color.a, 0, 0);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay) return;
		if (!begun) { begun = true; from = Current(); }
		float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		Vector3 to = kind == "fade" ? new Vector3(Number("alpha", from.x), 0, 0) : new Vector3(Number("x", from.x), Number("y", from.y), from.z);
		Vector3 value = t >= 1 ? to : from + (to - from) * Ease(t);
		if (kind == "move") transform.position = new Vector3(value.x, value.y, transform.position.z);
		else if (kind == "scale") transform.localScale = value;
		else { Color c = gameObject.guiTexture.color; c.a = value.x; gameObject.guiTexture.color = c; }
		if (t >= 1) Destroy(this);
	}

	float Ease(float t)
	{
		switch (args.ContainsKey("easetype") ? args["easetype"].ToString().ToLowerInvariant() : "")
		{
		case "spring": return 1 - (1 - t) * (1 - t) * (float)Math.Cos(t * t * 3 * Math.PI);
		case "easeoutquint": return 1 - (float)Math.Pow(1 - t, 5);
		case "easeinquad": return t * t;
		case "easeincubic": return t * t * t;
		default: return t;
		}
	}
}
