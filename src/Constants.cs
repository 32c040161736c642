/*
 * Holds named constants for control schemes, spawn kinds and game modes, plus static fields that
 * other scripts share at runtime: the selected game mode, the equipped skin and the BFBOMBSHOT
 * flag.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
    public const short LEGACY_CONTROLS = 1;
    public const short MOBILE_CONTROLS = 2;

    public const short SPAWNANIMAL1 = 1;
    public const short SPAWNANIMAL2 = 2;
    public const short SPAWNANIMAL3 = 3;
    public const short SPAWNANIMAL4 = 4;

    public static int SELECTED_GAMEMODE;

    /// <summary>
    /// Game mode ids run 0 to 4 in this order.
    /// </summary>
    public const int GAMEMODE_JUSTSURVIVE = 0;
    public const int GAMEMODE_TAKEALLYOUCAN = 1;
    public const int GAMEMODE_CHOPPERRAMPAGE = 2;
    public const int GAMEMODE_LANDFURY = 3;
    public const int GAMEMODE_RUNKIDRUN = 4;

    public static int EQUIPED_SKIN;

    public static bool BFBOMBSHOT;

}
