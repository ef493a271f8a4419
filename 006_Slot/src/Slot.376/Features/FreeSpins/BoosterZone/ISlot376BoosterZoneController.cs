/*
 * Shows, hides and animates the booster zone for each engine index. It also tests whether an icon
 * id at a grid point is on the zone.
 */
using System.Threading.Tasks;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.BoosterZone
{
    public interface ISlot376BoosterZoneController
    {
        public void ShowBoosterZone(int engineIndex);
        public void HideBoosterZone(int engineIndex);
        public Task AnimateBoosterZone(int engineIndex);
        public bool IsOnBoosterZone(int iconId, Point position);
    }
}
