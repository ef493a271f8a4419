/*
 * Fixed settings for the collect and split respin modes: their scatter colors, the shake state
 * name, the delay between shakes and the Range(3, 6) of shakes before a split.
 */
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Collect;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Split;

namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366RespinsModeConfig : ISlot366CollectModeConfig, ISlot366SplitModeConfig
    {
        public string ScatCollectColor { get; } = "green";

        public string ScatSplitColor { get; } = "blue";

        public Range BeforeSplitShakeCount { get; } = new Range(3, 6);

        public string ShakeState { get; } = "shake";

        public float DelayBetweenShakes { get; } = 100;
    }
}
