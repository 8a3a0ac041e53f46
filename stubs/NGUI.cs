// Stand-in for NGUI, the UI kit of the game's screens: a label's text, a slider's value that runs its
// onChange delegates when it changes, and the delegate lists themselves. It draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISlider : MonoBehaviour {
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float sliderValue;

	public float value {
		get { return sliderValue; }
		set {
			if (sliderValue == value) return;
			sliderValue = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class EventDelegate {
	public delegate void Callback();
	readonly Callback callback;

	EventDelegate(Callback callback) { this.callback = callback; }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	public static void Execute(List<EventDelegate> list) {
		foreach (EventDelegate d in list.ToArray()) d.callback();
	}
}
