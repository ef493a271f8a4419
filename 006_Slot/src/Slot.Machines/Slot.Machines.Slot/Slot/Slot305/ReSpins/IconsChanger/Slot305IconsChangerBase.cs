/*
 * For one engine, finds the first child scene node of each configured icon id and gives the list
 * to subclasses as Icons.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using Monosyne.Scene.V3;

    internal abstract class Slot305IconsChangerBase
    {
        private readonly IMultiIconModel _multiIconModel;
        private readonly int _engineIndex;
        private readonly IList<int> _iconsIds;
        /// <summary>
        /// The lookup runs on the first use of Icons and its result is then cached, so the engine's
        /// icon model must be ready by that time.
        /// </summary>
        private readonly Lazy<IReadOnlyList<AbstractNode>> _icons;

        protected IReadOnlyList<AbstractNode> Icons => _icons.Value;

        public Slot305IconsChangerBase(IMultiIconModel multiIconModel, int engineIndex, IList<int> iconsIds)
        {
            _multiIconModel = multiIconModel;
            _engineIndex = engineIndex;
            _iconsIds = iconsIds;
            _icons = new Lazy<IReadOnlyList<AbstractNode>>(this.GetIcons);
        }

        private IReadOnlyList<AbstractNode> GetIcons()
        {
            var icons = new List<AbstractNode>();
            var engineIconModel = _multiIconModel.IconModels[_engineIndex];

            foreach (var iconId in _iconsIds)
            {
                // Each icon must have at least one child node, or First throws.
                var icon = engineIconModel.Icon(iconId).Children.First();
                icons.Add(icon);
            }

            return icons;
        }
    }
}
