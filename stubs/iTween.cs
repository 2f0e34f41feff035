// Stand-in for the iTween store asset: ValueTo eases a number from "from" to "to" over "time" seconds
// of game time and sends it to the target's "onupdate" method every frame, ending on "to".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInOutSine
	}

	Hashtable args;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	void Update()
	{
		float time = Convert.ToSingle(args["time"]);
		float from = Convert.ToSingle(args["from"]);
		float to = Convert.ToSingle(args["to"]);
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
		float eased = Equals(args["easeType"], EaseType.easeInOutSine) ? (float)(-0.5 * (Math.Cos(Math.PI * t) - 1)) : t;
		gameObject.SendMessage((string)args["onupdate"], t >= 1f ? to : from + (to - from) * eased);
		if (t >= 1f) Destroy(this);
	}
}
