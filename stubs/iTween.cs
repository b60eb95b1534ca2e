// Stand-in for the iTween tween library, written from the game's calls: a tween is a component on
// its target that runs on frame time (linear), loops back and forth on pingpong, and at its end sends
// oncomplete to oncompletetarget (default: the target). A new tween of the same kind replaces the
// running one.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { pingPong }

	string kind, onComplete;
	GameObject onCompleteTarget;
	float? x, y, z;
	float time, delay, elapsed;
	bool pingPong, started;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, "move", Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	// Shakes the scale by up to x, y, z for time, then puts it back.
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, "shake", args); }

	// The hash is read here, when the tween starts.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) DestroyImmediate(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.x = Number(args, "x");
		tween.y = Number(args, "y");
		tween.z = Number(args, "z");
		tween.time = Number(args, "time") ?? 1;
		tween.delay = Number(args, "delay") ?? 0;
		tween.pingPong = string.Equals(args["looptype"]?.ToString(), "pingpong", System.StringComparison.OrdinalIgnoreCase);
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
	}

	static float? Number(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : (float?)null;
	}

	Vector3 Value
	{
		get { return kind == "move" ? transform.position : kind == "rotate" ? transform.eulerAngles : transform.localScale; }
		set
		{
			if (kind == "move") transform.position = value;
			else if (kind == "rotate") transform.eulerAngles = value;
			else transform.localScale = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started)
		{
			// A missing axis keeps its value (or, for a shake, does not shake).
			started = true;
			from = Value;
			to = kind == "shake" ? new Vector3(x ?? 0, y ?? 0, z ?? 0) : new Vector3(x ?? from.x, y ?? from.y, z ?? from.z);
		}
		float p = time > 0 ? System.Math.Min(1, (elapsed - delay) / time) : 1;
		if (kind != "shake") Value = from + (to - from) * p;
		else Value = p < 1 ? from + new Vector3(to.x * Random.Range(-1f, 1f), to.y * Random.Range(-1f, 1f), to.z * Random.Range(-1f, 1f)) * (1 - p) : from;
		if (p < 1) return;
		if (pingPong)
		{
			(from, to) = (to, from);
			elapsed = delay;
			return;
		}
		DestroyImmediate(this);
		if (onComplete != null) onCompleteTarget.SendMessage(onComplete);
	}
}
