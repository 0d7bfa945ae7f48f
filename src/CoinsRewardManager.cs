/*
 * Shows a coin reward dialog only when AdConstants allows it, and hides itself in Awake otherwise.
 * Accepting plays the coin sound, saves the privacy choices and resets Rewarded_CoinsDialog to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsRewardManager : MonoBehaviour
{
	public GameObject Coins;
	public Text coinDescLabel;
	public GameObject loadingScreen;

	void Awake()
	{
		if (!AdConstants.shoudDisplayRewardedCoinsDialog()) {
			this.gameObject.SetActive (false);
		}
	}
	void late()
	{
		PlayerPrefs.SetInt("Rewarded_CoinsDialog",0);
		PlayerPrefs.Save();
	}

	void waitoff()
	{
		loadingScreen.SetActive (false);
		this.gameObject.SetActive (false);
		UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
	}

	public void onClick_AcceptReward(GameObject thisButton)
	{
		thisButton.SetActive (false);
		LoadingScreen.CoinsRewardReceivedok = true;
		Coins.GetComponent<AudioSource> ().Play ();
		coinDescLabel.text = "Collected Successfully";
		PlayerPrefs.SetInt ("userConsent", PrivacyPolicyManager.userConsent);
		PlayerPrefs.SetInt ("Privacy_Policy", PrivacyPolicyManager.PrivacyPolicy);
		PlayerPrefs.SetInt ("Rewarded_CoinsDialog", 0);
		PlayerPrefs.Save ();
		// The two-second delay lets the sound and message play before waitoff hides the dialog and
		// loads the scene after the active one by build index.
		Invoke ("waitoff", 2f);

	}
}
