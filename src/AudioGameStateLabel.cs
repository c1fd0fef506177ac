/// <summary>
/// Game-state labels with explicit integer values, from Menu (0) to Endless (6).
/// </summary>
public enum AudioGameStateLabel
{
    Menu = 0,
    LV1 = 1,
    LV2 = 2,
    LV3 = 3,
    Cutscene = 4,
    Game_Over = 5,
    Endless = 6,

}
