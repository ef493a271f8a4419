/*
 * Makes the icon enumerator fill the reels of re-spin engines with one fixed empty icon id. Every
 * other engine keeps the base random icon function.
 */
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.MultiEngine;
using System;

namespace TelmeRia.Slot.Slot.Slot137.IconEnumerator
{
    class Slot137IconEnumeratorComponent: MultiEngineIconEnumeratorComponent
    {
        protected readonly int EmptyIconId;
        protected readonly IRespinHelper RespinHelper;

        public Slot137IconEnumeratorComponent(IRespinHelper respinHelper, int emptyIconId)
        {
            RespinHelper = respinHelper;
            EmptyIconId = emptyIconId;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (!RespinHelper.IsRespinEngine(index))
                return base.GetIconsRandomFunc(index);

            // The argument is ignored, so every draw on a re-spin engine yields EmptyIconId.
            return i => EmptyIconId;
        }
    }
}
