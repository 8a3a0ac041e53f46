using UnityEngine;

public class MainMenuConroller : MonoBehaviour {

	public bool migBuyed;

	/// <summary>
	/// Shows the MiG as bought once its purchase is kept in PlayerPrefs.
	/// </summary>
	public void CheckMigBuyed(){
		migBuyed = PlayerPrefs.GetInt("migOpen", 0) == 1;
	}
}
