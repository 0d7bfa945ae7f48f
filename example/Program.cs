// The start: does the engine's part that a scene would, so that the project's own classes run.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const string Sequence = "OnMainMenu OnPlaying OnPause OnGameOver OnGameOver OnHalfSummaryMenu OnBecomeActive OnRewarded OnMoreGames "
		+ "RequestBannerAd ShowBannerAd HideBannerAd LoadOtherBannerAd ShowOtherBannerAd HideOtherBannerAd Resume OnPause AcceptReward";

	/// <summary>
	/// Makes the object a scene would hold, tagged "UI", with AdController and a disabled FINZADSLOADMANAGER, and
	/// activates it.
	/// </summary>
	public static AdController OpenScene ()
	{
		GameObject ui = new GameObject ("AdsManager");
		ui.tag = "UI";
		ui.SetActive (false);
		AdController controller = ui.AddComponent<AdController> ();
		controller.crossPromotionAdsWidget = new GameObject ("CrossPromoWidget");
		ui.AddComponent<FINZADSLOADMANAGER> ().enabled = false;
		ui.SetActive (true);
		return controller;
	}

	/// <summary>
	/// Makes the coins reward dialog a scene would hold; its coin, label and loading screen are blank placeholders.
	/// </summary>
	public static CoinsRewardManager OpenCoinsDialog ()
	{
		GameObject dialog = new GameObject ("CoinsRewardDialog");
		dialog.SetActive (false);
		CoinsRewardManager manager = dialog.AddComponent<CoinsRewardManager> ();
		manager.Coins = new GameObject ("Coins");
		manager.Coins.AddComponent<AudioSource> ();
		manager.coinDescLabel = new GameObject ("CoinDescLabel").AddComponent<Text> ();
		manager.loadingScreen = new GameObject ("LoadingScreen");
		dialog.SetActive (true);
		return manager;
	}

	static void Main (string[] args)
	{
		AdController controller = OpenScene ();
		AdController.gaveRewardMethod += () => Console.WriteLine ("Game: reward granted");
		AdController.noRewardedVideoMethod += () => Console.WriteLine ("Game: no rewarded video");
		foreach (string word in args.Length > 0 ? args : Sequence.Split (' ')) {
			Console.WriteLine ("> " + word);
			AdConstants.States state;
			MethodInfo method = typeof(AdController).GetMethod (word, Type.EmptyTypes);
			if (Enum.TryParse (word, out state)) {
				AdConstants.currentState = state;
				controller.ChangeState ();
			} else if (word == "Resume") {
				controller.gameObject.SendMessage ("OnApplicationPause", false);
			} else if (word == "AcceptReward") {
				CoinsRewardManager dialog = OpenCoinsDialog ();
				if (dialog.gameObject.activeSelf) {
					dialog.onClick_AcceptReward (new GameObject ("AcceptButton"));
				}
				Console.WriteLine ("Coins dialog: " + (dialog.coinDescLabel.text ?? "not offered"));
			} else if (method != null) {
				method.Invoke (controller, null);
			} else {
				Console.WriteLine ("Unknown word: " + word);
			}
		}
	}
}
