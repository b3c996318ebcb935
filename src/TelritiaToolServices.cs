/*
 * Editor-serialized configuration for the purchase and ad managers, handed over as-is when
 * TelritiaTool starts them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TelritiaIAPVariables{

	public string androidKey;
	public string[] androidProductIdentifier;
	public string[] iOSProductIdentifier;
	public string[] amazonProductIdentifier;
	public string[] wp8ProductIdentifier;
}

[System.Serializable]
public class TelritiaAdVariable{

	public string androidAppId;
	public string androidAppSignature;
	public string iosAppId;
	public string iosAppSignature;
	/// <summary>
	/// An empty list caches only the default location.
	/// </summary>
	public List<string> _locations;
}
