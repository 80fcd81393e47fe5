/*
 * Hides every item and, with probability showProbability, reveals one uniformly chosen item, using
 * scale zero and one to hide and show.
 */
using UnityEngine;

public class RoadItemRandom : MonoBehaviour
{
	public float showProbability;
	public Transform[] items;
	public float rateValue;
	public int romdomIndex;
	[ContextMenu("ShowRandomItems")]
	public void ShowRandomItems()
	{
		// With no items, nothing changes.
		if (items.Length < 1)
			return;
		
		rateValue = Random.Range(0, 1.0f);
		// Random.Range with floats returns 0 to 1, so a showProbability of 0.3 shows an item on
		// about 30% of calls.
		if (rateValue < showProbability)
		{
			HideAll();
			romdomIndex = (Random.Range(0, items.Length * 100)) % items.Length;
			items[romdomIndex].localScale = Vector3.one;
		}
		else
		{
			HideAll();
		}
	}

	[ContextMenu("HideAll")]
	public void HideAll()
	{
		for (int i = 0; i < items.Length; i++)
		{
			items[i].localScale = Vector3.zero;
		}
	}
}
