using System;

namespace TelmeRia.Shared.Slot.Config
{
    /// <summary>A slot's reels engine config could not be loaded (the slot config managers throw it).</summary>
    public class SlotConfigLoadingExeption : Exception
    {
        public SlotConfigLoadingExeption(string message) : base(message)
        {
        }
    }
}
