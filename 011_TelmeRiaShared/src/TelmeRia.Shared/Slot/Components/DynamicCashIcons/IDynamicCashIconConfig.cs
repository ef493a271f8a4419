namespace TelmeRia.Shared.Slot.Components.DynamicCashIcons
{
    using System.Collections.Generic;

    /// <summary>
    /// Provides dynamic cash icon ids.
    /// </summary>
    public interface IDynamicCashIconConfig
    {
        IList<int> DynamicIconIds { get; }
    }
}
