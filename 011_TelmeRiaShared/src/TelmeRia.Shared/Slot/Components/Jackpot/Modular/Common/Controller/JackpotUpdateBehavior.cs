/*
 * Lists jackpot update behaviours with implicit values, from RegularUpdate at 0 to ON_EACH_FRAME
 * at 25; Regular is an alias for 0, so turning 0 back into a name may give either one.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller
{
    public enum JackpotUpdateBehavior
    {
        RegularUpdate,

        FakeCounting,

        /// <summary>
        /// Values here follow declaration order, so inserting a member above the end shifts every
        /// later value.
        /// </summary>
        Custom,
        AtSpinEnd,
        Auto,
        Base,
        ByPrizes,
        ByWin,
        DEFERRED,
        Default,
        DelayIfPopupPlaying,
        IMMEDIATELY,
        IgnoreRepeatingUpdate,
        Incremental,
        Instant,
        LerpOnAccept,
        Min,
        ON,
        OnSpinEnd,
        Online,
        Restore,
        ServerOnly,
        SetTimer,
        SilentAnim,
        Throttle,
        ON_EACH_FRAME,

        // another version's name of the regular update
        Regular = RegularUpdate,
    }
}
