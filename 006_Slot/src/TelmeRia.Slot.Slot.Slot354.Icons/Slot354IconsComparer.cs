/*
 * Orders icons for drawing on every reel render object of a multi-engine machine.
 * Slot354IconsComparer puts icons from the upper list after all others, then orders each group by
 * reel column, with empty icons last within a column, and finally by row.
 * Slot354MultiEngineIconsDrawOrderComponent installs one comparer on each static and each animated
 * icon render object, each with the matching upper icon list.
 */
using ReelsEngine.ReelsSceneObjects;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot354.Icons
{
    public class Slot354IconsComparer : IComparer<IconsInfo>
    {
        protected readonly IList<int> _upperDrawOrderIcons;
        private readonly int _emptyIconId;

        public Slot354IconsComparer(IList<int> upperDrawOrderIcons, int emptyIconId)
        {          
            _upperDrawOrderIcons = upperDrawOrderIcons;
            _emptyIconId = emptyIconId;
        }

        public virtual int Compare(IconsInfo a, IconsInfo b)
        {
            // Contains on an IList is a linear scan, and it runs for both icons on every
            // comparison.
            bool a_contains = _upperDrawOrderIcons.Contains(a.Id);
            bool b_contains = _upperDrawOrderIcons.Contains(b.Id);

            if (a_contains == b_contains)
            {
                return CompareTo(a, b);
            }

            // A positive result means a sorts after b, so an upper-list icon comes after any icon
            // that is not in the list.
            if (a_contains)
            {
                return 1;
            }

            return -1;
        }

        protected int CompareTo(IconsInfo a, IconsInfo b)
        {
            int cmp = a.Position.X.CompareTo(b.Position.X);
            if (cmp != 0)
            {
                return cmp;
            }

            // For example, at the same X, an empty icon at Y 0 sorts after a normal icon at Y 2.
            // Two empty icons, or two non-empty ones, fall through to the Y comparison.
            if (a.Id == _emptyIconId && b.Id != _emptyIconId)
            {
                return 1;
            }
            
            if (b.Id == _emptyIconId && a.Id != _emptyIconId)
            {
                return -1;
            }

            return a.Position.Y.CompareTo(b.Position.Y);
        }
    }

    internal class Slot354MultiEngineIconsDrawOrderComponent : MultiEngineIconsDrawOrderComponent
    {
        protected MultiEngineMachineEnvironment _multiEngineEnvironment;
        private readonly int _emptyIconId;

        public Slot354MultiEngineIconsDrawOrderComponent(List<int> icons, int emptyIconId) : base(icons)
        {
            _emptyIconId = emptyIconId;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            
            // Throws InvalidCastException if the environment is not multi-engine. The comparer
            // factories below read this field, so they depend on Load having run first.
            _multiEngineEnvironment = (MultiEngineMachineEnvironment)_gameEnvironment;
        }

        protected override void CreateStaticIconsComparer()
        {
            foreach (IReelsIconsObject iconsRenderObjects in _multiEngineEnvironment.MultiIconRenderObjects)
            {
                // Each render object gets its own comparer instance, all sharing the same static
                // icon list.
                iconsRenderObjects.IconDrawOrderComparer = new Slot354IconsComparer(_upperStaticIcons, _emptyIconId);
            }
        }

        protected override void CreateAnimIconsComparer()
        {
            foreach (IReelsIconsObject animRenderObjects in _multiEngineEnvironment.MultiAnimIconRenderObjects)
            {
                animRenderObjects.IconDrawOrderComparer = new Slot354IconsComparer(_upperAnimIcons, _emptyIconId);
            }
        }
    }
}
