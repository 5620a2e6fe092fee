// Stand-in for iTween: a small working replacement with the tweens that the scripts start. Each running tween is
// a component of its object, so the engine's frames drive it. Every ease type runs linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear, spring, easeInBack, easeInBounce, easeOutBounce
	}

	public enum LoopType
	{
		none, loop, pingPong
	}

	string kind;
	Hashtable args;
	bool running;
	float delay, duration, elapsed;
	Vector3 from, to;

	// The keys are read whatever their case.
	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2)
		{
			table[pairs[i]] = pairs[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "MoveTo", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "ScaleTo", args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "RotateTo", args);
	}

	// z is in whole turns.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, "RotateBy", args);
	}

	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (tween.kind == type)
			{
				target.components.Remove(tween);
			}
		}
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = tween.Number("delay", 0);
	}

	float Number(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value
	{
		get { return kind == "MoveTo" ? transform.position : kind == "ScaleTo" ? transform.localScale : transform.eulerAngles; }
		set
		{
			if (kind == "MoveTo")
			{
				transform.position = value;
			}
			else if (kind == "ScaleTo")
			{
				transform.localScale = value;
			}
			else
			{
				transform.eulerAngles = value;
			}
		}
	}

	// A delayed tween starts from where its object stands when the delay ends.
	void Begin()
	{
		running = true;
		from = Value;
		to = kind == "RotateBy" ? from + new Vector3(0, 0, Number("z", 0) * 360)
			: args.ContainsKey("scale") ? (Vector3)args["scale"]
			: new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		duration = args.ContainsKey("speed") ? (to - from).magnitude / Number("speed", 1) : Number("time", 1);
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0)
			{
				return;
			}
			Begin();
		}
		elapsed += Time.deltaTime;
		float part = elapsed >= duration ? 1 : elapsed / duration;
		Value = from + (to - from) * part;
		if (part < 1)
		{
			return;
		}
		if (Convert.ToString(args["looptype"]).ToLowerInvariant() == "pingpong")
		{
			(from, to) = (to, from);
			elapsed = 0;
			return;
		}
		gameObject.components.Remove(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
			receiver.SendMessage((string)args["oncomplete"]);
		}
	}
}
