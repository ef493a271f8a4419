namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller
{
    public enum JackpotUpdateBehavior
    {
        RegularUpdate,

        FakeCounting,

        Custom,
    }
}
