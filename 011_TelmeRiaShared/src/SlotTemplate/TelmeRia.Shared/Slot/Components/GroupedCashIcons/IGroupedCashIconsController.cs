/*
 * Specialises the cash icons controller for GroupedCashIconItem, adding a string tag, an icon id
 * list and two ways to force a string value, with or without an icon id.
 */
namespace TelmeRia.Shared.Slot.Components.GroupedCashIcons
{
    using TelmeRia.Shared.Slot.Components.CashIcons;
    using System.Collections.Generic;

    public interface IGroupedCashIconsController : ICashIconsController<GroupedCashIconItem>
    {
        string Tag { get; }

        IList<int> IconIds { get; }

        void SetForcedValue(int iconId, string value);

        void SetForcedValue(string value);
    }
}
