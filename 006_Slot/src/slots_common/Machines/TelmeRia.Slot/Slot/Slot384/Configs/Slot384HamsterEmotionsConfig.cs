/*
 * Default hamster emotion settings: two integer pairs, (1, 3) and (1, 7), plus the long emotion
 * animation id, all replaceable through public setters.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    public class Slot384HamsterEmotionsConfig
    {
        public KeyValuePair<int, int> HamsterLongEmotionsConfigRange { get; set; } = new(1, 3);
        public KeyValuePair<int, int> HamstersEmotionCounterConfig { get; set; } = new(1, 7);

        public string LongEmotionAnimationId { get; set; } = "2";
    }
}
