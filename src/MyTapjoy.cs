using UnityEngine;

/// <summary>
/// Scene singleton holding the screen-ad state that MyITapjoyEvent reads and clears.
/// </summary>
public class MyTapjoy : MonoBehaviour {

	public static MyTapjoy instance {get; private set;}
	public bool screenAdActual;
	public bool waitForScreenAD;

	void Awake(){
		instance = this;
	}
}
