/*
 * Keeps one lazily created manager that maps names to dialogs, so any code can open or close a
 * registered dialog by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogsManager : MonoBehaviour {

	private static DialogsManager _instance;

	private Dictionary<string, MyUIDialog> dialogsOnScene;
	public static DialogsManager instance {
		get {
			// The first access builds a new GameObject carrying the manager and its empty
			// registry.
			if (_instance == null) {
				GameObject dialogsManager = new GameObject("DialogsManager");
				_instance = dialogsManager.AddComponent<DialogsManager> ();
				_instance.dialogsOnScene = new Dictionary<string, MyUIDialog>();
			}

			return _instance;
		}
	}

	public void AddDialog(string dialogName, MyUIDialog dialog){
		// A name that is already registered keeps its first dialog, and later ones are ignored.
		if (!dialogsOnScene.ContainsKey (dialogName)) {
			dialogsOnScene.Add(dialogName, dialog);
		}
	}

	public void ShowDialog(string dialogName, bool closeOnEscape = true){
		// Names that were never registered are ignored silently.
		if (dialogsOnScene.ContainsKey (dialogName)) {
			dialogsOnScene[dialogName].Open(closeOnEscape);
		}
	}

	public void CloseDialog(string dialogName){
		if (dialogsOnScene.ContainsKey (dialogName)) {
			dialogsOnScene[dialogName].Close();
		}
	}
}
