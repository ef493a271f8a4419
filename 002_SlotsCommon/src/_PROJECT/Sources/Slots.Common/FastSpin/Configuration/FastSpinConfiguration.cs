/*
 * Per-slot fast-spin settings: three integer values with public setters and no validation.
 */
namespace Slots.Common.FastSpin.Configuration
{
    public class FastSpinConfiguration
    {
        public int SpinSpeedMultiplier { get; set; }

        public int IdleAnimationInterval { get; set; }

        public int WinBoxDisplayDuration { get; set; }
    }
}
