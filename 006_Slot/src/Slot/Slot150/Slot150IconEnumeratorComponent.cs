/*
 * Supplies, per reel index, a random icon generator for the initial fake reels that ignores its
 * argument and picks from the range stored for that reel in InitialFakeReelIconIndexes.
 */
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot150
{
    class Slot150IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        protected override System.Func<int, int> GetIconsRandomFunc(int index)
        {
            return i =>
                {
                    var p = Slot150Constants.InitialFakeReelIconIndexes[index];
                    return Random.Next(p.Item1, p.Item2);
                };
        }
    }
}
