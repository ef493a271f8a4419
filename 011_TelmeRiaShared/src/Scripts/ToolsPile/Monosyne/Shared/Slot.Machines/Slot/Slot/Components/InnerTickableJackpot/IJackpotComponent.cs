using TelmeRia.Slot.SlotCommon;
using JetBrains.Annotations;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.InnerTickableJackpot
{
    public interface IJackpotComponent
    {
        /// <summary>
        /// Update to jackpot to max
        /// </summary>
        void UpdateJackpotToMax();
        
        /// <summary>
        /// Get jackpot value by index
        /// </summary>
        /// <param name="index"> Jackpot index </param>
        /// <returns> Jackpot value </returns>
        long GetJackpotValue(int index);
        
        /// <summary>
        /// Show jackpot panel
        /// </summary>
        void SetActive(bool isActive);
        
        void ResetJackpotManually(int index);
    }

    internal enum PanelState
    {
        Show = 0,
        Dimmed = 1,
    }
}
