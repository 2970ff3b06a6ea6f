// Stand-in for the iTween plug-in: a tween reaches its target at once; only the "x", "y" and "z"
// keys are read.
using System;
using System.Collections;
using UnityEngine;

public class iTween {
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		target.transform.position = Apply(target.transform.position, args);
	}

	/// <summary>
	/// Angles are in degrees.
	/// </summary>
	public static void RotateTo(GameObject target, Hashtable args) {
		target.transform.localRotation = new Quaternion { eulerAngles = Apply(target.transform.localRotation.eulerAngles, args) };
	}

	static Vector3 Apply(Vector3 v, Hashtable args) {
		return new Vector3(Axis(args, "x", v.x), Axis(args, "y", v.y), Axis(args, "z", v.z));
	}

	static float Axis(Hashtable args, string key, float current) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
	}
}
