/*
 * Holds references to a track name label, a preview sprite and a description.
 */
using UnityEngine;

public class SeasonNextTrackInitializer : MonoBehaviour {
    public UILabel _trackNameLabel;
    public UISprite _previewSprite;
    public UILabel _description;
}
