/*
 * Turns a string into a list of sprites using three lookup strings, each paired with a sprite
 * list. A character's position in a lookup string picks the sprite at the same index. Dot, dollar
 * and number lookups are tried in that order, and characters found in none are dropped.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;

public class ImageNumberFontData : MonoBehaviour {
	public bool refreshSpriteArray = true;
	public ImageNumberFontChar[] temp;

	public string numberSpriteString = "0123456789";
	public List<Sprite> numberSpriteArray;
	public Vector2 numberSpriteWidthAndHeight;

	public string dotSpriteString = ".";
	public List<Sprite> dotSpriteArray;
	public Vector2 dotSpriteWidthAndHeight;

	public string dollarSpriteString = "$";
	public List<Sprite> dollarSpriteArray;
	public Vector2 dollarSpriteWidthAndHeight;

	void Start () {}
	

	[ContextMenu("SortNumberSprite")]
	public void SortNumberSprite(){
		// The sort orders sprites by name, and the index lookup then pairs them with
		// numberSpriteString by position.
		this.numberSpriteArray.Sort((a,b) => { return string.Compare(a.name,b.name); });
	}

	/// <summary>
	/// Returns null when the index is outside the list.
	/// </summary>
	public Sprite GetSourceSprite(List<Sprite> array,int targetCharIndex){
		if(targetCharIndex >= 0 && targetCharIndex < array.Count)
			return array[targetCharIndex];
		return null;
	}

	public List<Sprite> GetSourceSprite(string targetStr){
		var list = new List<Sprite> ();
		for (int i = 0; i < targetStr.Length; i++) {
			var targetCharIndex = -1;

			// For "$1.5", the result is the dollar sprite, then number sprite 1, then the dot
			// sprite, then number sprite 5.
			targetCharIndex = this.dotSpriteString.IndexOf (targetStr [i]);
			if (targetCharIndex != -1) {
				// Each sprite list must be at least as long as its lookup string, or the index
				// lookup throws.
				list.Add (this.dotSpriteArray [targetCharIndex]); 
				continue;
			}

			targetCharIndex = this.dollarSpriteString.IndexOf (targetStr [i]);
			if (targetCharIndex != -1) {
				list.Add (this.dollarSpriteArray [targetCharIndex]); 
				continue;
			}

			targetCharIndex = this.numberSpriteString.IndexOf (targetStr [i]);
			if (targetCharIndex != -1) {
				list.Add (this.numberSpriteArray [targetCharIndex]); 
				continue;
			}
		}
		return list;
	}
}
