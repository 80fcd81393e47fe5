/*
 * Subclass of Coins that adds no members.
 */
using UnityEngine;

public class GameCoins : Coins
{
}
