/*
 * Gives the icon render objects of chosen reel engines a draw order comparer. Initialize walks the
 * engine indexes twice. The first pass gives the static render objects a DefaultIconsComparer
 * built from the static icon list. The second gives the animated render objects one built from the
 * anim icon list. Subclasses can override either step.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot356.DrawOrderComponent
{
    public class Slot356IconsDrawOrderComponent : SlotComponent
    {
        private readonly IList<int> _upperStaticIcons;
        private readonly IMultiEngineIconRenderObjects _reelsIconsObject;
        private readonly IList<int> _engineIndexes;
        private readonly IList<int> _upperAnimIcons;

        public Slot356IconsDrawOrderComponent(IMultiEngineIconRenderObjects reelsIconsObject,
            int[] engineIndexes,
            IList<int> upperStaticIcons = null,
            IList<int> upperAnimIcons = null)
        {
            // Missing icon lists become empty lists, so the comparers never receive null.
            _upperStaticIcons = upperStaticIcons ?? new List<int>();
            _upperAnimIcons = upperAnimIcons ?? new List<int>();
            _reelsIconsObject = reelsIconsObject;
            // Copies the array into a list; a null array throws ArgumentNullException here.
            _engineIndexes = engineIndexes.ToList();
        }

        public override void Initialize()
        {
            CreateStaticIconsComparer();
            CreateAnimIconsComparer();
        }

        protected virtual void CreateStaticIconsComparer()
        {
            foreach (var index in _engineIndexes)
            {
                // Each engine gets its own comparer instance, but all of them share the same icon
                // list.
                _reelsIconsObject.IconRenderObjects[index].IconDrawOrderComparer =
                    new DefaultIconsComparer(_upperStaticIcons);
            }
        }

        protected virtual void CreateAnimIconsComparer()
        {
            foreach (var index in _engineIndexes)
            {
                _reelsIconsObject.AnimIconRenderObjects[index].IconDrawOrderComparer =
                    new DefaultIconsComparer(_upperAnimIcons);
            }
        }
    }
}
