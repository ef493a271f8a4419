/*
 * Holds a hero's fixed ids and its activity and party flags, and refreshes the activity flag from
 * each spin response.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    internal class Hunter
    {
        public int HeroId { get; }
        public int IconId { get; }
        public bool IsActive { get; set; }
        public bool IsInPary { get; set; }

        public Hunter(int heroId, int iconId)
        {
            HeroId = heroId;
            IconId = iconId;
        }

        public void UpdateCharacterActivity(SpinResponse response)
        {
            // A hero is active only when its progress value is positive, so a progress of 0 gives
            // false and 3 gives true.
            IsActive = response.GetProgressValue(HeroId) > 0;
        }
    }
}
