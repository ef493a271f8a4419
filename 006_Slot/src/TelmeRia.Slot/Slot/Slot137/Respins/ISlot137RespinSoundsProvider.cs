using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot137.Respins
{
    /// <summary>The sounds of the Slot137 respins: start, end, jackpot win and final.</summary>
    public interface ISlot137RespinSoundsProvider
    {
        void PlayRespinStartSound();
        void PlayRespinEndSound();
        AbstractIntervalAction GetPlayJackpotWinSoundAction();
        AbstractIntervalAction GetPlayRespinFinalSoundAction();
    }
}
