// Stand-in for the iTween tweening plug-in (not the plug-in): a small working tween of a GameObject's
// scale over the given time, with the elastic ease out, the one call that DialogButton makes.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutElastic }

	private Vector3 from;
	private Vector3 to;
	private float time;
	private float elapsed;

	/// <summary>
	/// Pairs of name and value, e.g. Hash("x", 1f, "time", 0.4f).
	/// </summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Tweens the target's scale to the given x and y; a new call on the same object replaces the running tween.
	/// </summary>
	public static void ScaleTo(GameObject target, Hashtable args) {
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		Vector3 scale = target.transform.localScale;
		tween.from = scale;
		tween.to = new Vector3(args.ContainsKey("x") ? (float)args["x"] : scale.x, args.ContainsKey("y") ? (float)args["y"] : scale.y, scale.z);
		tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
		tween.elapsed = 0;
	}

	void Update () {
		if (elapsed >= time)
			return;
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		float t = elapsed / time;
		float eased = t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
		transform.localScale = from + (to - from) * eased;
	}
}
