/// <summary>
/// Bought skills; the money the player starts a level with grows with each coin purchase.
/// </summary>
public class PlayerSkills {

	public static int startLevelMoney;

	public static void AddStartLevelMoney(int amount){
		startLevelMoney += amount;
	}
}
