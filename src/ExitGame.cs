/*
 * Buttons of the exit dialog: quit the application, close the dialog, or open the more-games panel
 * and close it.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	public void Yes(){

		Debug.Log("Quit");
		Application.Quit();
	}

	public void No(){
	
		Destroy(gameObject);
	}

	public void ShowMoreGame(){
		WelbeVel.MoreGames.MoreGamesManager.GetInstance().Show();
		Destroy(gameObject);
	}
}
