/*
 * Sets up slot 79 draw ordering. Load keeps the game environment. Initialize then gives the static
 * and the animated icon render objects each their own Slot79IconsComparer, built from the same
 * reverse-icon and upper-draw-order lists. Load must run before Initialize, because both comparer
 * setters read _gameEnvironment.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.Slot.Slot79
{
    internal class Slot79DrawOrderComponent : SlotComponent
    {
        private readonly List<int> _upperDrawOrderIcons;
        private readonly List<int> _reverseIcons;

        protected GameEnvironment _gameEnvironment;

        public Slot79DrawOrderComponent(List<int> reverseIcons, List<int> upperDrawOrderIcons)
        {
            _reverseIcons = reverseIcons;
            _upperDrawOrderIcons = upperDrawOrderIcons;
        }

        public override void Load(LoadContext context)
        {
            _gameEnvironment = context.GameEnvironment;
        }

        public override void Initialize()
        {
            CreateStaticIconsComparer();
            CreateAnimIconsComparer();
        }

        protected void CreateStaticIconsComparer()
        {
            // This replaces whatever comparer the render object had before.
            _gameEnvironment.IconRenderObject.IconDrawOrderComparer =
                new Slot79IconsComparer(_reverseIcons, _upperDrawOrderIcons);
        }

        protected void CreateAnimIconsComparer()
        {
            _gameEnvironment.AnimIconRenderObject.IconDrawOrderComparer =
                new Slot79IconsComparer(_reverseIcons, _upperDrawOrderIcons);
        }
    }
}
