namespace CommonLibrary;

/// <summary>
/// The strike mode when the player gets 10 on the 1st ball. This will also impact the way how we 
/// treat 2nd strike.
/// </summary>
public enum StrikeMode
{
    /// <summary>
    /// Normal is the default. The other modes change what counts as a strike.
    /// </summary>
    Normal,
    NoTap9,
    NoTap8,
    WBT,
    FreeStrike_369 // 3, 6, 9 pins.
}
