/*
 * Shows the user's coin balance. OnEnable writes it straight into the text, and Update polls it
 * every checkTime seconds, animating any change through a TextChangeAnimation that is added on
 * first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour {
	public float checkTime = 0.5f;
	public Text text;
	private float nowTime = 0;
	private int nowMoney;
	TextChangeAnimation textAnim;
	void Start ()
	{
		nowTime = Time.realtimeSinceStartup;
	}
	
	void OnEnable(){
		nowMoney = Main.Sington().GetUserData().money;
		text.text = string.Empty + nowMoney;
	}
	
	void FreashCoins(){
		int money = Main.Sington().GetUserData().money;
		
		if(money==nowMoney)return;
		
		nowMoney = money;
		
		if(!textAnim){
			textAnim = text.gameObject.AddComponent<TextChangeAnimation>();
		}
		textAnim.ChangeNum(nowMoney);
	}
	void Update ()
	{
		// realtimeSinceStartup ignores Time.timeScale, so polling continues while the game is
		// paused.
		if(nowTime + checkTime < Time.realtimeSinceStartup){
			nowTime = Time.realtimeSinceStartup;
			FreashCoins();
		}
	}
}
