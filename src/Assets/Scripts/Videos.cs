/*
 * Plays rewarded video ads through a fallback chain: MostrarVideo tries AdColony, which falls back
 * to Unity Ads, which falls back to Vungle. A completed view calls Sucesso to grant the pending
 * pick reward. The first instance persists across scenes, and later copies destroy themselves.
 * Menu music is paused while an ad plays and resumed by the result handlers. VerAnuncioPickReward
 * must set id_reward, item_reward and tipo before the ad plays so that Sucesso knows what to
 * grant.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class Videos : MonoBehaviour {

	public static Videos	videos;

	public int	id_reward;
	public Item_Reward_Script	item_reward;

	public string tipo;
	void Start()
	{
		if (videos == null) {
			videos = this;
			DontDestroyOnLoad (this.gameObject);
		}
		else {
			// The duplicate returns here, before the AdColony handlers are assigned, so only the
			// first instance sets them.
			DestroyObject(this.gameObject);
			return;
		}

		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;

		Vungle.init ("YOUR_VUNGLE_ANDROID_APP_ID","YOUR_VUNGLE_IOS_APP_ID", "Test_Windows");

		AdColony.Configure(
			"version:1.0,store:google",
			"YOUR_ADCOLONY_APP_ID",
			"YOUR_ADCOLONY_ZONE_ID",
			"YOUR_ADCOLONY_ZONE_ID",
			"YOUR_ADCOLONY_ZONE_ID");
	}

	public void VerAnuncioPickReward(int id, Item_Reward_Script item)
	{
		id_reward = id;
		item_reward = item;
		tipo = "pickReward";
        MostrarVideo();
    }

    public void MostrarVideo()
    {
        PlayAdColony("YOUR_ADCOLONY_ZONE_ID", false, false);
    }

	public void PlayUnity () {
		// Check if UnityAds ready before calling Show method:
		string gameID = "YOUR_UNITY_ADS_GAME_ID";
		if (Advertisement.isInitialized == false) 
			Advertisement.Initialize (gameID, false);

		if (Advertisement.IsReady("rewardedVideoZone")) {
			Som.som.musicaMenu.Pause ();
			var options = new ShowOptions{ resultCallback = ResultadoUnity };
			Advertisement.Show("rewardedVideoZone", options);
		}
		else
			PlayVungle();
	}

	void ResultadoUnity(ShowResult result){
		
		Som.som.musicaMenu.UnPause ();
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");


			Sucesso ();
			break;
		case ShowResult.Skipped:
			// The reward is marked not picked, then Vungle is tried as the last fallback.
			item_reward.picked = false;
				PlayVungle();
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			item_reward.picked = false;
				PlayVungle();
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	/// <summary>
	/// prePopup picks OfferV4VC over ShowV4VC, and postPopup is passed to either; MostrarVideo
	/// passes false for both, so it uses ShowV4VC.
	/// </summary>
	public void PlayAdColony (string zoneID, bool prePopup, bool postPopup) {
		if(AdColony.IsV4VCAvailable(zoneID))
		{
			Debug.Log( "Play AdColony V4VC Ad" );
			Som.som.musicaMenu.Pause ();
			if(prePopup) AdColony.OfferV4VC(postPopup, zoneID);
			else AdColony.ShowV4VC(postPopup, zoneID);
		} else {
			Debug.Log( "V4VC Ad Not Available" );
			PlayUnity ();
		}
	}

	void OnVideoFinished(bool ad_was_shown)
	{
		Debug.Log( "On Video Finished" );
		Som.som.musicaMenu.UnPause ();
	}

	void OnV4VCResult(bool success, string name, int amount)
	{
		Som.som.musicaMenu.UnPause ();
		if(success) {
			Debug.Log( "V4VC SUCCESS: name = " + name + ", amount = " + amount );
			Sucesso ();
		}else{
			Debug.LogWarning( "V4VC FAILED!" );
			// A failed AdColony reward falls back to Unity Ads.
			PlayUnity();
		}
	}

	public void PlayVungle() {
		Dictionary<string, object> adConfig = new Dictionary<string, object> ();
		adConfig ["incentivized"] = true;
		Debug.Log ("Vungle");
		Som.som.musicaMenu.Pause ();
		Vungle.playAdWithOptions (adConfig); 
	}

	void OnEnable()
	{
		Vungle.onAdFinishedEvent += onAdFinishedEvent;
	}

	void OnDisable()
	{
		Vungle.onAdFinishedEvent -= onAdFinishedEvent;
	}

	void onAdFinishedEvent( AdFinishedEventArgs arg )
	{
		Som.som.musicaMenu.UnPause ();
		// Only a completed Vungle view grants the reward; an incomplete view just resumes the
		// music, with no further fallback.
		if( arg.IsCompletedView )
		{
			Sucesso ();
		}
	}

	public void Sucesso()
	{
		Som.som.musicaMenu.UnPause ();
		// Only tipo "pickReward" grants anything; any other value just resumes the music.
		if (tipo == "pickReward") {
			Panel_PickRewards.panel.ColetarReward (id_reward);
			item_reward.picked = true;
		} 
	}
}
