/*
 * Indexes grouped cash icon controllers by their tag and looks them up one at a time or in
 * batches.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Shared.Slot.Components.GroupedCashIcons
{
    public class GroupedCashIconsControllerProvider
        : IGroupedCashIconsControllerProvider
    {
        private readonly IDictionary<string, IGroupedCashIconsController> _controllers;
        /// <summary>
        /// Builds a fresh list on every access.
        /// </summary>
        public IList<IGroupedCashIconsController> Controllers => _controllers.Values.ToList();

        public GroupedCashIconsControllerProvider(IEnumerable<IGroupedCashIconsController> controllers)
        {
            // Two controllers with the same tag make ToDictionary throw ArgumentException.
            _controllers = controllers.ToDictionary(i => i.Tag, i => i);
        }

        public IGroupedCashIconsController GetControllerByTag(string tag)
        {
            return _controllers[tag];
        }

        public IList<IGroupedCashIconsController> GetControllersByTags(IList<string> tags)
        {
            // Results follow the order of the tags, and an unknown tag throws
            // KeyNotFoundException, as in GetControllerByTag.
            return tags.Select(t => _controllers[t]).ToList();
        }
    }
}
