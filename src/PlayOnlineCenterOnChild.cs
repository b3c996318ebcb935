/*
 * Remembers which child a centering scroll view is centred on: it restores that child by its saved
 * name at Start and saves the name on destroy.
 */
using UnityEngine;

public class PlayOnlineCenterOnChild : MonoBehaviour {

    private UICenterOnChild _coc;
    private string _current;

    // Use this for initialization
    void Start()
    {
        _coc = transform.GetComponent<UICenterOnChild>();
        if (ES2.Exists("centered"))
        {
            // The saved name is looked up across the whole scene with GameObject.Find.
            _coc.CenterOn(GameObject.Find(ES2.Load<string>("centered")).transform);
        }
        _current = _coc.centeredObject.name;
    }

    void Update()
    {
        // Tracks the name every frame so OnDestroy saves the latest one.
        if (_current != _coc.centeredObject.name)
        {
            _current = _coc.centeredObject.name;
        }
    }

    void OnDestroy()
    {
        ES2.Save(_current, "centered");
    }
}
