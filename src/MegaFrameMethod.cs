/// <summary>
/// Selects between the old and the new frame method.
/// </summary>
public enum MegaFrameMethod      { Old, New }
