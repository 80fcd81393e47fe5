using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;

/// <summary>
/// Pays a coin reward: credits the coins through Main.EarnMoney and plays the "+N" cash popup.
/// </summary>
public class RewardResponses : MonoBehaviour
{
	public GetRewardAnim cashAnim;

	public void CoinReward(int coins)
	{
		Main.EarnMoney(coins);
		if (coins > 0 && cashAnim != null)
		{
			GetRewardAnim.PlayRewardAnim(coins, cashAnim.GetComponentInChildren<Text>(true), cashAnim);
		}
	}

	/// <summary>
	/// Without a RewardResponses the coins are still credited, with no popup.
	/// </summary>
	public static void CoinReward(RewardResponses responses, int coins)
	{
		if (responses != null)
		{
			responses.CoinReward(coins);
		}
		else
		{
			Main.EarnMoney(coins);
		}
	}
}
