/*
 * Keeps the player's money; each Awake makes that behaviour the static instance.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public static PlayerScript instance {get; private set;}
	public int playerMoney;

	void Awake(){
		instance = this;
	}
}
