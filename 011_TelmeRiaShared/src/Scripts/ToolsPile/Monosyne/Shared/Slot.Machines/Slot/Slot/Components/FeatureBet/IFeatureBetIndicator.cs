using System;

namespace TelmeRia.Slot.Components.FeatureBet
{
    /// <summary>
    /// The main goal of this interface is to indicate that feature bet is enable.
    /// </summary>
    public interface IFeatureBetIndicator
    {
        event Action ButtonPressed;
        
        bool IsEnabled { get; set; }
        
        void UpdateView(int featureBetId, long featureBetValue);
    }
}
