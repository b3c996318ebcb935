/*
 * Swaps this placeholder object for a fresh copy of the Resources prefab at Builder/ plus its own
 * name, keeping its parent and transform, then removes itself.
 */
using UnityEngine;

public class BuildPrefab : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Build();
		Destroy(gameObject);
	}

	private void Build()
	{
		GameObject o = Instantiate(Resources.Load("Builder/" + this.gameObject.name)) as GameObject;
		// Strips Unity's clone suffix so the copy has the same name as the placeholder.
		o.name = o.name.Replace("(Clone)", string.Empty);
		o.transform.parent = transform.parent;
		o.transform.localScale = transform.localScale;
		o.transform.rotation = transform.rotation;
		o.transform.position = transform.position;
	}

	public void LaunchAwake()
	{
		Build();
		// Destroys at once rather than at the end of the frame.
		DestroyImmediate(gameObject);
	}
}
