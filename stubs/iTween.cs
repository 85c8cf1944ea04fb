// A small working replacement for the iTween library, not iTween itself: MoveTo alone, in a straight line.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	Vector3 from;
	float start;

	/// <summary>Pairs keys and values.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}
	/// <summary>
	/// Moves target to "position" (when given) over "time" seconds of game time, then sends "onComplete" with
	/// "onCompleteParams" to "onCompleteTarget" and takes itself off.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = target.transform.position;
		tween.start = Time.time;
	}
	void Update () {
		float done = Math.Min(1, (Time.time - start) / Convert.ToSingle(args["time"]));
		if (args.Contains("position")) {
			Vector3 to = (Vector3)args["position"];
			transform.position = done < 1 ? from + (to - from) * done : to;
		}
		if (done < 1)
			return;
		Destroy(this);
		if (args.Contains("onComplete"))
			((GameObject)args["onCompleteTarget"]).SendMessage((string)args["onComplete"], args["onCompleteParams"]);
	}
}
