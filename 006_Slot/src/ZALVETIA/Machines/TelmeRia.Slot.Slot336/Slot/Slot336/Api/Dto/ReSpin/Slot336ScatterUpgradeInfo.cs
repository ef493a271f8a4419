/*
 * One scatter upgrade: the icon id and string position, with a total upgrade value and a current
 * upgrade value, both doubles.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin
{
    [UsedImplicitly]
    public class Slot336ScatterUpgradeInfo
    {
        public int IconId { get; set; }
        public string Position { get; set; }
        public double TotalUpgradeValue { get; set; }
        public double CurrentUpgradeValue { get; set; }
    }
}
