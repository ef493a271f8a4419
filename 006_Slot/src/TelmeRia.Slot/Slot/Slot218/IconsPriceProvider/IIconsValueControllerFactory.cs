using System.Collections.Generic;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot218.IconsPriceProvider
{
    /// <summary>Creates the controller of the value texts (textId) on these icons of the icon model.</summary>
    public interface IIconsValueControllerFactory
    {
        IIconsValueController Create(IIconModel iconModel, IEnumerable<int> iconIds, string textId);
    }
}
