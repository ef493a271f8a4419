/*
 * Icon enumerator setup reuses the reel engine's existing enumerator, cast to
 * IIconMovingEnumerator; the cast throws if the enumerator does not implement it.
 */
using TelmeRia.Slot.Slot.Slot124;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot190
{
    public class Slot190IconOperationsComponent : Slot124IconOperationsComponent
    {
        protected override void InitIconEnumerator()
        {
            _iconEnumerator = (IIconMovingEnumerator)_reelEngine.IconEnumerator;
        }
    }
}
