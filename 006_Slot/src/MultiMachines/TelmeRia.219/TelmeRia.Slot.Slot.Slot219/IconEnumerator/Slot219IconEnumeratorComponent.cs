/*
 * Supplies per-engine random icon functions to the Slot137 enumerator component. Respin engines
 * always produce the empty icon id, and other engines draw from the first-reel and low icon ids.
 */
using System;
using System.Linq;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.Slot.Slot137.IconEnumerator;
using TelmeRia.Slot.Slot.Slot178;
using ReelsEngine;


namespace TelmeRia.Slot.Slot.Slot219.IconEnumerator
{
    // ReSharper disable once ClassWithVirtualMembersNeverInherited.Global
    internal class Slot219IconEnumeratorComponent : Slot137IconEnumeratorComponent
    {
        public Slot219IconEnumeratorComponent(IRespinHelper respinHelper, int emptyIconId)
            : base(respinHelper, emptyIconId)
        {
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (RespinHelper.IsRespinEngine(index))
            {
                return i => EmptyIconId;
            }
            return i =>
            {
                // The array is rebuilt on every call of the function. Concat keeps duplicates, so
                // an id in both lists is drawn twice as often.
                var array = Slot178Constants.FirstReelIconIds.Concat(Slot178Constants.LowIconIds).ToArray();
                // Random.Next excludes its upper bound, so the index stays within 0..Length-1.
                return array[Random.Next(0, array.Length)];
            };
        }
    }
}
