/*
 * Swaps in a custom draw-order comparer on the icon renderer when the component initializes; the
 * game environment must have been captured in Load first.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.ReelsSceneObjects;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotIconsDrawOrderComponent : SlotComponent
    {
        private GameEnvironment _gameEnvironment;

        public override void Load(LoadContext context)
        {
            _gameEnvironment = context.GameEnvironment;
        }

        public override void Initialize()
        {
            _gameEnvironment.IconRenderObject.IconDrawOrderComparer = new JekyllsJackpotIconsComparer();
        }

        private class JekyllsJackpotIconsComparer : IComparer<IconsInfo>
        {
            /// <summary>
            /// Icons with different ids sort by DrawOrder, so equal DrawOrder values compare as 0.
            /// Icons with the same id sort by X, and when their X values are within one unit (for
            /// example 100 and 100.5) they sort by Y instead.
            /// </summary>
            public int Compare(IconsInfo a, IconsInfo b)
            {
                if (a.Id == b.Id)
                {
                    return Math.Abs(a.Position.X - b.Position.X) < 1f
                        ? a.Position.Y.CompareTo(b.Position.Y)
                        : a.Position.X.CompareTo(b.Position.X);
                }

                return a.Icon.DrawOrder.CompareTo(b.Icon.DrawOrder);
            }
        }
    }
}
