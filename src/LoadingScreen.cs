using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	/// <summary>
	/// Set once the player has accepted the coins reward dialog.
	/// </summary>
	public static bool CoinsRewardReceivedok;
}
