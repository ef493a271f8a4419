/*
 * Groups upgrade amounts keyed by grid position under one scatter prize side. UpgradeSteps is
 * readonly, but Side can be reassigned, and the dictionary is shared with the caller.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Model
{
    public class Slot367StickyIconsUpgradeStepsModel
    {
        public readonly Dictionary<Point, long> UpgradeSteps;
        public Slot367ScatPrizeSide Side;

        public Slot367StickyIconsUpgradeStepsModel(Slot367ScatPrizeSide side, Dictionary<Point, long> upgradeSteps)
        {
            Side = side;
            UpgradeSteps = upgradeSteps;
        }
    }
}
