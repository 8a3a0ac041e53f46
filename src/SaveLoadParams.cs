using UnityEngine;

/// <summary>
/// Player settings and money shared by every screen; the ads flag and the money are kept in PlayerPrefs.
/// </summary>
public class SaveLoadParams {

	public static bool mute;
	public static PlControl plControl;
	public static int plMoney;
	public static int realMoney;

	public static bool AdsEnabled{
		get{
			return PlayerPrefs.GetInt("AdsEnabled", 1) == 1;
		}
	}

	public static void RemoveAds(){
		PlayerPrefs.SetInt("AdsEnabled", 0);
	}

	public static void SaveMoney(){
		PlayerPrefs.SetInt("plMoney", plMoney);
		PlayerPrefs.SetInt("realMoney", realMoney);
	}
}
