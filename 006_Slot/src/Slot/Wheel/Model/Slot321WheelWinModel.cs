namespace TelmeRia.Slot.Slot.Slot321.Wheel.Model
{
    using System.Collections.Generic;
    using Slots.Common.API.Model.Machine;

    /// <summary>
    /// Contains all data needed to play win multiplier feature of the wheel.
    /// </summary>
    public class Slot321WheelWinModel
    {
        public IList<MultiplierMessageItem> Items { get; }

        public Slot321WheelWinModel(IList<MultiplierMessageItem> items)
        {
            Items = items;
        }
    }
}
