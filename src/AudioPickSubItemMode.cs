/// <summary>
/// Enumerates eight sub-item pick modes: disabled, random, sequence and simultaneous variants.
/// </summary>
public enum AudioPickSubItemMode{Disabled, Random, RandomNotSameTwice, Sequence, SequenceWithRandomStart, AllSimultaneously, TwoSimultaneously, StartLoopSequenceWithFirst}
