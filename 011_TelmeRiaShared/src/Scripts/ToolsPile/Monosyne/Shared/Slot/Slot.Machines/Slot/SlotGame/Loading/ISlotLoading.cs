using System;

namespace TelmeRia.Shared.SlotGame.Loading
{
    /// <summary>
    /// Slot loading progress observer of slot machine
    /// </summary>
    public interface ISlotLoading
    {
        /// <summary>
        /// Invokes when slot loading progress is changed
        /// </summary>
        event Action<float> ProgressChanged;
    }
}
