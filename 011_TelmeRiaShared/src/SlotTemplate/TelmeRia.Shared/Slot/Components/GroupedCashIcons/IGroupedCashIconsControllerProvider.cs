namespace TelmeRia.Shared.Slot.Components.GroupedCashIcons
{
    using System.Collections.Generic;

    /// <summary>
    /// Gives access to the full list of grouped cash icon controllers, plus lookups of one
    /// controller by tag and of several by a list of tags.
    /// </summary>
    public interface IGroupedCashIconsControllerProvider
    {
        IList<IGroupedCashIconsController> Controllers { get; }

        IGroupedCashIconsController GetControllerByTag(string tag);

        IList<IGroupedCashIconsController> GetControllersByTags(IList<string> tags);
    }
}
