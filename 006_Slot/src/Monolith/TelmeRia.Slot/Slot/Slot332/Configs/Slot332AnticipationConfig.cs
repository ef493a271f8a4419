/*
 * Sets default anticipation settings: a duration of 1000 plus calculator limits of 2 to 20 icons
 * and a reel index range of 4 to 4.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot332.Configs
{
    public class Slot332AnticipationConfig
    {
        public int AnticipationDuration { get; set; } = 1000;
        public AnticipationCalculatorConfig Configuration { get; set; } = new AnticipationCalculatorConfig
        {
            IconCountLimit = new Range(2, 20),
            ReelIndexLimit = new Range(4 , 4)
        };
    }
}
