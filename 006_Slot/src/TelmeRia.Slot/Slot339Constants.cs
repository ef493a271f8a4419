/*
 * Constants for slot 339: scene node and sound ids, reel and engine indexes per game mode, re-spin
 * progress thresholds and timing values.
 */
namespace TelmeRia.Slot;

public static class Slot339Constants
{
    
    public const string ReSpinsJackpotPanelNodeId = "rs_jp";
    
    public const string RegularJackpotPanelNodeId = "bg_jp";
    
    public const string SilverBagWinSoundId = "rss_win";
    
    public const string GoldBagWinSoundId = "rsg_win";

    public const string PlusOneDissapearSoundId = "one_disappear";
    
    public const string CoinsCollectSoundId = "collect_coins";
    
    public const int ReelCount = 5;

    public const int LastAnticipationReel = 3;

    /// <summary>
    /// One below SuperReSpinsProgress; LastProgressBeforeSuperRs holds the same value.
    /// </summary>
    public const int BeforeSuperReSpinsProgress = 19;
    
    public const int SuperReSpinsProgress = 20;
    
    public const int RegularGameMode = 0;

    public const int FreeSpinsGameMode = 1;

    public const int ReSpinsGameMode = 2;

    public const int RegularEngineIndex = 0;
    
    /// <summary>
    /// Also a member of FreeSpinsEngineIndexes, but not of the giant subset.
    /// </summary>
    public const int FreeSpinRegularEngineIndex = 2;

    public const int FirstReSpinEngineIndex = 4;

    public static readonly int[] FreeSpinsEngineIndexes = [1, 2, 3];

    public static readonly int[] FreeSpinsGiantEngineIndexes = [1, 3];

    /// <summary>
    /// Begins at FirstReSpinEngineIndex.
    /// </summary>
    public static readonly int[] ReSpinsEngineIndexes = [4, 5, 6];

    /// <summary>
    /// Reel positions out of ReelCount 5; the left pair 0,1 and the right pair 3,4 leave reel 2 in
    /// neither.
    /// </summary>
    public static readonly int[] ReSpinGiantLeftStopReels = [0, 1];
    
    public static readonly int[] ReSpinGiantRightStopReels = [3, 4];

    public const int LastProgressBeforeSuperRs = 19;

    public const int FreeSpinsStartingDelay = 1000;
    
    public const int SilverBagWinIndex = 0;
    
    public const int GoldBagNextWinIndex = 1;
}
