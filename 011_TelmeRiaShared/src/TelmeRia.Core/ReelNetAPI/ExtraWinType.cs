namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// The kind of win celebration a spin earns.
    /// </summary>
    public enum ExtraWinType
    {
        None = 0,
        NONE = None,
        Undefined = None,
        UNKNOWN = None,
        NoWin = None,
        NoExtra = None,
        NO_XW = None,
        Normal,
        NORMAL = Normal,
        Regular = Normal,
        Default = Normal,
        WinOnly = Normal,
        MIN = Normal,
        BigWin,
        MegaWin,
        SZ_MEGAWIN = MegaWin,
        SZ_SUPERWIN,
        Bonus,
        Free,
        Respin,
        Catch,
        AllCatchedJackpot
    }

    public static class ExtraWinHelper
    {
        /// <summary>True for a big, mega or super win (a win with its own celebration). Callers use both forms:
        /// <c>winType.IsAnyExtraWin()</c> and <c>ExtraWinHelper.IsAnyExtraWin(winType)</c>.</summary>
        public static bool IsAnyExtraWin(this ExtraWinType type)
        {
            return type == ExtraWinType.BigWin || type == ExtraWinType.MegaWin || type == ExtraWinType.SZ_SUPERWIN;
        }

        /// <summary>True for a mega win or above (mega or super win).</summary>
        public static bool IsMegaWin(this ExtraWinType type)
        {
            return type == ExtraWinType.MegaWin || type == ExtraWinType.SZ_SUPERWIN;
        }
    }
}
