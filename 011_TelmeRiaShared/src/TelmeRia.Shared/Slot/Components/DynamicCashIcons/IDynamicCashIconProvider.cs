namespace TelmeRia.Shared.Slot.Components.DynamicCashIcons
{
    using System.Collections.Generic;

    /// <summary>
    /// Provides pool of dynamic cash icons.
    /// </summary>
    public interface IDynamicCashIconProvider
    {
        /// <summary>
        /// Adds given cash icons to pool.
        /// </summary>
        void AddIcons(IEnumerable<int> iconIds);

        /// <summary>
        /// Gives next dynamic cash icon from pool by cycle.
        /// </summary>
        int GetNextIconId();

        /// <summary>
        /// Resets next dynamic cash icon to the first one in pool.
        /// </summary>
        void ResetNextIconId();

        void SetPrice(int iconId, double price);

        double GetPrice(int iconId);
    }
}
