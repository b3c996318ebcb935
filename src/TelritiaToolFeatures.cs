/*
 * Editor switches read by TelritiaTool.EnableServices, each enabling one service manager.
 */
using UnityEngine;

[System.Serializable]
public class TelritiaToolFeatures{

	public bool _achievements;
	public bool _ad;
	public bool _cloud;
	public bool _facebook;
	public bool _inAppPurchase;
	public bool _leaderBoard;
}
