/*
 * xUnit makes a new instance per test, so this constructor wipes shared state before every test,
 * and the static helpers serve all derived test classes.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as the game does: an empty scene, fresh statics and PlayerPrefs, edit mode.
public abstract class HostTest {
	protected HostTest() {
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform))) UnityEngine.Object.Destroy(t.gameObject);
		Assembly game = typeof(SmartWaterBrain).Assembly;
		foreach (Type type in game.GetTypes().Concat(typeof(AdColony).Assembly.GetTypes()))
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (f.IsLiteral || type.ContainsGenericParameters) continue;
				object value = f.GetValue(null);
				// Dictionaries, readonly ones too, are cleared in place. Other writable statics
				// are nulled in the game assembly, but in the AdColony assembly only delegates
				// are.
				if (value is IDictionary) ((IDictionary)value).Clear();
				else if (!f.IsInitOnly && (type.Assembly == game || value is Delegate)) f.SetValue(null, null);
			}
		AudioListener.volume = 1f;
		Application.isPlaying = false;
		Application.platform = RuntimePlatform.LinuxEditor;
	}

	// Built inactive so that its name is set before it wakes, as a loaded scene does.
	protected static MyUIDialog Dialog(string dialogName) {
		GameObject go = new GameObject(dialogName);
		go.SetActive(false);
		MyUIDialog dialog = go.AddComponent<MyUIDialog>();
		dialog.dialogName = dialogName;
		go.SetActive(true);
		return dialog;
	}

	protected static string Output(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The writer is restored in finally, so a failing assertion inside the action does not
		// leave later output captured.
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	protected static void Play(float seconds) {
		// Frames are 0.5 s and the span rounds up: Play(1.5f) runs three frames and Play(0.1f)
		// runs one.
		for (float t = 0f; t < seconds; t += 0.5f) Application.PlayFrame(0.5f);
	}

	protected static int Count(string text, string part) {
		// Splitting gives one piece more than there are non-overlapping matches: "a x b x" split
		// on "x" gives 3 pieces, so the count is 2.
		return text.Split(part).Length - 1;
	}
}
