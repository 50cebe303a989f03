/*
 * Working replacement for iTween, written from its callers in the game's scripts: MoveTo, ScaleTo,
 * RotateTo, RotateBy, PunchScale, PunchRotation and Stop. A tween is a component on its object,
 * run by the engine stand-in's frames, so it ends with that object. Keys are read without regard
 * to case; numbers may be int, float or double; only the axes given change (a rotation turns only
 * about z, as the 2D scenes do).
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeOutElastic, easeInElastic }

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, RotateTo, RotateBy, PunchScale, PunchRotation }

	Kind kind;
	Hashtable args;
	double created;
	bool running;
	Vector3 from, to;
	float duration;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.RotateTo, args); }

	/// <summary>Turns by the given angles, in degrees.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, Kind.RotateBy, args); }

	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Kind.PunchScale, args); }

	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, Kind.PunchRotation, args); }

	/// <summary>Ends every tween on that object.</summary>
	public static void Stop(GameObject target)
	{
		foreach (Component component in target.components)
			if (component is iTween)
				Destroy(component);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.created = Player.time;
		if (tween.Number("delay", 0) <= 0)
			tween.Update();
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value
	{
		get
		{
			if (kind == Kind.Move)
				return transform.position;
			if (kind == Kind.Scale || kind == Kind.PunchScale)
				return transform.localScale;
			return new Vector3(0, 0, transform.angle);
		}
		set
		{
			Vector3 now = Value;
			value = new Vector3(args.ContainsKey("x") ? value.x : now.x, args.ContainsKey("y") ? value.y : now.y, args.ContainsKey("z") ? value.z : now.z);
			if (kind == Kind.Move)
				transform.position = value;
			else if (kind == Kind.Scale || kind == Kind.PunchScale)
				transform.localScale = value;
			else
				transform.angle = value.z;
		}
	}

	/// <summary>Start values are taken when the tween starts: at once, or after its delay.</summary>
	void Begin()
	{
		running = true;
		from = Value;
		Vector3 given = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
		if (kind == Kind.RotateBy)
			to = from + given;
		else if (kind == Kind.PunchScale || kind == Kind.PunchRotation)
			to = given;
		else
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		float distance = (kind == Kind.PunchScale || kind == Kind.PunchRotation ? to : to - from).magnitude;
		duration = args.ContainsKey("time") ? Number("time", 0) : args.ContainsKey("speed") ? distance / Number("speed", 1) : 1;
	}

	void Update()
	{
		double elapsed = Player.time - created - Number("delay", 0);
		if (elapsed < -1e-6)
			return;
		if (!running)
			Begin();
		LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (duration <= 0 || (loop == LoopType.none && elapsed >= duration - 1e-6))
		{
			Value = At(1);
			Destroy(this);
			if (args.ContainsKey("oncomplete"))
				((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"]);
			return;
		}
		double cycles = Math.Floor(elapsed / duration);
		float t = (float)(elapsed / duration - cycles);
		Value = At(loop == LoopType.pingPong && cycles % 2 == 1 ? 1 - t : t);
	}

	Vector3 At(float t)
	{
		if (kind == Kind.PunchScale || kind == Kind.PunchRotation)
			return from + to * (float)(Math.Sin(t * 6 * Math.PI) * (1 - t));
		return from + (to - from) * Ease(args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear, t);
	}

	static float Ease(EaseType ease, float t)
	{
		if (t <= 0 || t >= 1)
			return t;
		switch (ease)
		{
			case EaseType.easeOutBounce:
				if (t < 1 / 2.75f)
					return 7.5625f * t * t;
				if (t < 2 / 2.75f)
					return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
				if (t < 2.5f / 2.75f)
					return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
			case EaseType.easeOutElastic:
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
			case EaseType.easeInElastic:
				return (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * 2 * Math.PI / 3));
			default:
				return t;
		}
	}
}
