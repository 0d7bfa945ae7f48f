using UnityEngine.Analytics;

/// <summary>
/// Reports to the engine's analytics which ad was served, or why none was.
/// </summary>
public class AnalyticsManager : GenericSingletonClass<AnalyticsManager>
{
	public void adsServed (string label)
	{
		Analytics.CustomEvent (label);
	}
}
