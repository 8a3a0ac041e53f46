using UnityEngine;

/// <summary>
/// A dialog in the scene. It registers itself with DialogsManager under dialogName when it wakes and
/// starts hidden; Escape (the Android back key) closes it when it was opened with closeOnEscape.
/// </summary>
public class MyUIDialog : MonoBehaviour {

	public string dialogName;
	bool closeOnEscape;

	void Awake(){
		DialogsManager.instance.AddDialog(dialogName, this);
		gameObject.SetActive(false);
	}

	void Update(){
		if(closeOnEscape && Input.GetKeyDown(KeyCode.Escape)){
			Close();
		}
	}

	public void Open(bool closeOnEscape){
		this.closeOnEscape = closeOnEscape;
		gameObject.SetActive(true);
	}

	public void Close(){
		gameObject.SetActive(false);
	}
}
