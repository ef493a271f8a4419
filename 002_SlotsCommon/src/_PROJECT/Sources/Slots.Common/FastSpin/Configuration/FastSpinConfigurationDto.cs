/*
 * The same three fast-spin integers as FastSpinConfiguration plus a SlotId, with no mapping logic
 * here.
 */
namespace Slots.Common.FastSpin.Configuration
{
    public class FastSpinConfigurationDto
    {
        public int SlotId { get; set; }

        public int SpinSpeedMultiplier { get; set; }

        public int IdleAnimationInterval { get; set; }

        public int WinBoxDisplayDuration { get; set; }
    }
}
