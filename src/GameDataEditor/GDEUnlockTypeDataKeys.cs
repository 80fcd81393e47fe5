/*
 * Lists eight unlock type keys, from None at zero to Gift.
 */
using UnityEngine;

namespace GameDataEditor
{
	public enum GDEUnlockTypeDataKeys
	{
		None,
		Coin,
		Dollar,
		WatchAd,
		CoinAndDollar,
		CoinAndWatchAd,
		WatchAdAndDollar,
		Gift,

		
	}
}
