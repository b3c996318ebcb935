/*
 * Loads the scene named in levelName on click; a null or empty name does nothing.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Load Level On Click")]
public class LoadLevelOnClick : MonoBehaviour
{
	public string levelName;

	void OnClick ()
	{
        if (!string.IsNullOrEmpty(levelName)) Application.LoadLevel(levelName);
	}
}
