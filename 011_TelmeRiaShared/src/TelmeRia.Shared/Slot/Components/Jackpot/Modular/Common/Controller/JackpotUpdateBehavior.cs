namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller
{
    public enum JackpotUpdateBehavior
    {
        RegularUpdate,

        FakeCounting,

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
        Regular,
        Restore,
        ServerOnly,
        SetTimer,
        SilentAnim,
        Throttle,
    }
}
