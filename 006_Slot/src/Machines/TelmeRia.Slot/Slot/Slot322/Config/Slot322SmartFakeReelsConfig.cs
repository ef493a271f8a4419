/*
 * Maps each source icon id to a list of replacement ids. Ids 16–19 map to one kite id (23–26) plus
 * a group of scatter ids. Ids 64–67 list themselves first and then the same scatter groups: 27–30,
 * 31–34, 35–38 and 39–41.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322.Config
{
    public class Slot322SmartFakeReelsConfig : ISlot322SmartFakeReelsConfig
    {
        public IReadOnlyDictionary<int, IList<int>> IconReplaceRules { get; } =
            new Dictionary<int, IList<int>>
            {
                {16, new List<int> {23, 27, 28, 29, 30}},
                {17, new List<int> {24, 31, 32, 33, 34}},
                {18, new List<int> {25, 35, 36, 37, 38}},
                {19, new List<int> {26, 39, 40, 41}},
                {64, new List<int> {64, 27, 28, 29, 30}},
                {65, new List<int> {65, 31, 32, 33, 34}},
                {66, new List<int> {66, 35, 36, 37, 38}},
                {67, new List<int> {67, 39, 40, 41}},
            };
    }
}
