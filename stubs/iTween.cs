// Stand-in for iTween (a store asset): MoveTo moves the object once the time has passed, then sends "oncomplete" to it;
// camera fades are only logged, there being no renderer.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.Invoke ("complete", Convert.ToSingle (args ["time"]));
	}

	void complete ()
	{
		transform.position = (Vector3) args ["position"];
		Destroy (this);
		gameObject.SendMessage ((string) args ["oncomplete"]);
	}

	public static void CameraFadeAdd ()
	{
	}

	public static void CameraFadeTo (Hashtable args)
	{
		Debug.Log ("iTween: camera fade to " + args ["amount"]);
	}
}
