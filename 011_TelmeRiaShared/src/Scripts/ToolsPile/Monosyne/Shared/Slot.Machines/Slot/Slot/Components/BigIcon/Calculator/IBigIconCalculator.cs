using System.Collections.Generic;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.BigIcon.Calculator
{
    /// <summary>
    /// Search the icons in spinResponse
    /// </summary>
    public interface IBigIconCalculator
    {
        /// <summary>
        /// Get the big icons from spinResponse
        /// </summary>
        IEnumerable<BigIconDto> GetIcons();
        
        /// <summary>
        /// Check on the big icon
        /// </summary>
        bool IsBigIcons();
    }
}
