// Stand-in for iTween; it is not iTween but a small working replacement, written from its callers in
// src/. A tween is a component on its object, run by the frame loop: after "delay" it goes from the
// value it finds then to "x"/"y"/"z" (an axis not given keeps its value) over "time", eased by
// "easetype"; "islocal" picks local or world values; "looptype" loop starts over, pingPong goes back
// and forth; when done it sends "oncomplete" to "oncompletetarget", else to its own object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInExpo, easeOutExpo, easeOutSine, easeInOutQuart, easeOutBack, easeInOutBack, easeOutBounce, easeInOutBounce, easeOutElastic, easeInOutElastic }

	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void RotateTo (GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, "scale", args); }

	/// <summary>
	/// Ends every tween on the object, where it stands.
	/// </summary>
	public static void Stop (GameObject target)
	{
		target.components.RemoveAll(c => c is iTween);
	}

	/// <summary>
	/// A new tween ends the one of its kind running on the object.
	/// </summary>
	static void Launch (GameObject target, string kind, Hashtable args)
	{
		target.components.RemoveAll(c => c is iTween && ((iTween)c).kind == kind);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value
	{
		get
		{
			if (kind == "move") return Equals(args["islocal"], true) ? transform.localPosition : transform.position;
			if (kind == "rotate") return transform.localRotation.eulerAngles;
			return transform.localScale;
		}
		set
		{
			if (kind == "move" && Equals(args["islocal"], true)) transform.localPosition = value;
			else if (kind == "move") transform.position = value;
			else if (kind == "rotate") transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else transform.localScale = value;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f);
		if (elapsed < delay) return;
		if (!running)
		{
			running = true;
			from = Value;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float cycles = (elapsed - delay) / Number("time", 1f);
		object loop = args["looptype"];
		if (loop != null && !Equals(loop, LoopType.none))
		{
			float leg = MathF.Floor(cycles);
			cycles -= leg;
			if (Equals(loop, LoopType.pingPong) && leg % 2f == 1f) cycles = 1f - cycles;
		}
		else if (cycles >= 1f)
		{
			Value = to;
			gameObject.components.Remove(this);
			string method = args["oncomplete"] as string;
			GameObject target = args["oncompletetarget"] as GameObject;
			if (!string.IsNullOrEmpty(method)) (target ?? gameObject).SendMessage(method);
			return;
		}
		float eased = Ease((EaseType)(args["easetype"] ?? EaseType.linear), cycles);
		Value = from + new Vector3((to.x - from.x) * eased, (to.y - from.y) * eased, (to.z - from.z) * eased);
	}

	/// <summary>
	/// How far along the curve a tween is at t, from 0 at the start to 1 at the end.
	/// </summary>
	static float Ease (EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeInExpo: return MathF.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return 1f - MathF.Pow(2f, -10f * t);
			case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
			case EaseType.easeInOutQuart: return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * MathF.Pow(1f - t, 4f);
			case EaseType.easeOutBack: return 1f + Back(t - 1f, 1.70158f);
			case EaseType.easeInOutBack: return t < 0.5f ? -Back(-2f * t, 2.5949095f) / 2f : 1f + Back(2f * t - 2f, 2.5949095f) / 2f;
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeInOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
			case EaseType.easeOutElastic: return 1f + Elastic(t, 0.3f);
			case EaseType.easeInOutElastic: return t < 0.5f ? -Elastic(1f - 2f * t, 0.45f) / 2f : 1f + Elastic(2f * t - 1f, 0.45f) / 2f;
			default: return t;
		}
	}

	/// <summary>
	/// Overshoot past 0 by an amount set by s.
	/// </summary>
	static float Back (float u, float s)
	{
		return u * u * ((s + 1f) * u + s);
	}

	static float Bounce (float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	/// <summary>
	/// A decaying swing of the given period.
	/// </summary>
	static float Elastic (float t, float period)
	{
		return MathF.Pow(2f, -10f * t) * MathF.Sin((t - period / 4f) * 2f * MathF.PI / period);
	}
}
