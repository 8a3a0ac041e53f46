using UnityEngine;

/// <summary>
/// The game's log; every line goes through Debug.Log.
/// </summary>
public class CustomConsole {

	public static void Log(string message){
		Debug.Log(message);
	}
}
