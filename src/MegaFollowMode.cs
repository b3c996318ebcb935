/// <summary>
/// Chooses whether following is driven by an alpha value or by distance.
/// </summary>
public enum MegaFollowMode{ Alpha, Distance }
