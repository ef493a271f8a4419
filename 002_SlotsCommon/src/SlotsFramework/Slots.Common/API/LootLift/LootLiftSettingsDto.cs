/*
 * Loot Lift settings, holding the level at which the feature unlocks.
 */
namespace Slots.Common.API.LootLift
{
    public class LootLiftSettingsDto
    {
        public int UnlockLevel { get; set; }
    }
}
