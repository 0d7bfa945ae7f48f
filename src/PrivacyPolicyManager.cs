using UnityEngine;

/// <summary>
/// The player's answers to the privacy dialog. CoinsRewardManager saves them to the "userConsent" and "Privacy_Policy"
/// prefs; both start at 1, as AdConstants reads a key never written.
/// </summary>
public class PrivacyPolicyManager : MonoBehaviour
{
	public static int userConsent = 1;
	public static int PrivacyPolicy = 1;
}
