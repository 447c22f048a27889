using System;
using System.IO;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The stand-ins hold process-wide state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// What the tests share: a clean level, the host's trigger messages, and the console's output.
/// </summary>
static class Play {

	public static void NewLevel () {
		Engine.NewLevel ();
		PlayerPrefs.DeleteAll ();
		StoreInventory.TakeItem (ExampleAssets.FULLVERSION_INAPP_ID, int.MaxValue);
		Input.acceleration = Vector3.zero;
		foreach (string axis in new[] { "Left_Brake", "Right_Brake", "Power", "TouchX", "TouchY" }) {
			CrossPlatformInputManager.SetAxis (axis, 0);
		}
	}

	/// <summary>
	/// A flight level whose menu has picked the follow camera and normal speed.
	/// </summary>
	public static FlightLevel Flying () {
		NewLevel ();
		FlightLevel level = new FlightLevel ();
		Engine.Step ();
		level.Gui.setFollowCam ();
		level.Gui.setSlowMotion (1);
		return level;
	}

	public static T Add<T> (string name) where T : Component, new () { return new GameObject (name).AddComponent<T> (); }

	public static GameObject At (string name, float x, float y, float z) {
		GameObject o = FlightLevel.Gate (name);
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>
	/// A body that no gravity pulls, as one the air or the ground holds.
	/// </summary>
	public static Rigidbody Floating (string name, float x, float y, float z) {
		Rigidbody body = At (name, x, y, z).AddComponent<Rigidbody> ();
		body.useGravity = false;
		return body;
	}

	public static void Touch (Component target, GameObject other, string message = "OnTriggerEnter") {
		target.gameObject.SendMessage (message, other.GetComponent<Collider> ());
	}

	public static Rigidbody Body (GameObject o) { return o.GetComponent<Rigidbody> (); }

	public static string Shown (GameObject label) { return label.GetComponent<Text> ().text; }

	public static string Output (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}
