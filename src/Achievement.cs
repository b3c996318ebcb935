/*
 * Serializable record naming one achievement with its per-store IDs and progress settings.
 */
using UnityEngine;

[System.Serializable]
public class Achievement {
	
	public string name;
	public string androidID;
	public string iosID;
	public string amazonID;
	public bool incremental;
	public int valueNeeded;
}
