// The start's scenes: Trials, Clicker.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	// Trials of the Masters: the next master, its cost and power, the eggs it grants and the top 10
	static void Trials () {
		Camara();
		Trials t = Add<Trials>("Trials");
		t.ovo1 = Resources.Load<Sprite>("Shop/Ovo_0");
		t.ovo2 = Resources.Load<Sprite>("Shop/Ovo_1");
		Rotulo("txt_titulo", t.gameObject, "Trials of the Masters", "trials");
		Rotulo("txt_lutar", Obj("btn_lutar", t.gameObject), "Fight", "fight");
		Add<Btn_Info>("Btn_Info", t.gameObject).id = 1;
	}

	// The Holo Chamber: the monster card to tap, the strongest deck card's damage, the taps and the top 10
	static void Clicker () {
		Camara();
		GameObject canvas = Add<Canvas>("Canvas_Clicker").gameObject;
		Clicker c = Add<Clicker>("Clicker", canvas);
		c.canvas = canvas.GetComponent<Canvas>();
		c.sprite.gameObject.AddComponent<ClickerCarta>();
		c.damageAnim.gameObject.SetActive(false);
		c.sprites_rewards = new[] { Resources.Load<Sprite>("Clicker/Gold"), Resources.Load<Sprite>("Clicker/Gems"), Resources.Load<Sprite>("Clicker/Energy") };
		c.prefab_reward = Player.Prefab("Reward");
		c.prefab_reward.AddComponent<ClickerReward>();
		Rotulo("txt_titulo", c.gameObject, "Holo Chamber", "holoChamber");
		Rotulo("txt_refill", c.btn_refill, "Refill", "refill");
		Add<Btn_Info>("Btn_Info", c.gameObject).id = 0;
	}

	// The pop-up when the taps run out: they refill every day
	static partial void PopUpsTrials (UI_Manager ui) {
		Rotulo("txt_info", ui.panel_refillClicker.gameObject, "No taps left! Your taps refill every day.", "noTaps");
	}
}
