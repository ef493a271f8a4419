/*
 * Slot379-specific wrapper for a LevelUpdateModel; Slot379LevelExperienceComponent processes it
 * without the checks it applies to the shared update event.
 */
using TelmeRia.Shared.Maas.Api.Model;

namespace TelmeRia.Slot.Slot.Slot379.Features.LevelExperience
{
    public class Slot379UserLevelUpdateEvent
    {
        public LevelUpdateModel LevelUpdate { get; }

        public Slot379UserLevelUpdateEvent(LevelUpdateModel levelUpdate)
        {
            LevelUpdate = levelUpdate;
        }
    }
}
