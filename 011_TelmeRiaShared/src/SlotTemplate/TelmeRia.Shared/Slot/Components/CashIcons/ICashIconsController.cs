/*
 * Declares registration of an icon model with its int id and double price, bet updates, and
 * applying an int multiplier to a list of icon ids for a given bet.
 */
namespace TelmeRia.Shared.Slot.Components.CashIcons
{
    using ReelsEngine;
    using System.Collections.Generic;

    public interface ICashIconsController
    {
        void RegisterIcon(IIconModel iconModel, int iconId, double iconPrice);

        void UpdateBet(double bet);

        /// <summary>
        /// The bet is a long here, while UpdateBet takes a double.
        /// </summary>
        void ApplyMultiplier(IList<int> icons, long bet, int multiplier);
    }

    /// <summary>
    /// The out modifier makes the generic variant covariant, so a controller over a type derived
    /// from CashIconItem can be used where one over CashIconItem is expected.
    /// </summary>
    public interface ICashIconsController<out TItem> : ICashIconsController
        where TItem : CashIconItem
    {
        IEnumerable<TItem> Icons { get; }
    }
}
