/*
 * Holds named sets of scene state ids for the spin button's six looks: spin, stop and skip, each
 * enabled and disabled. The private constructor limits the sets to the three static instances
 * below.
 */
namespace TelmeRia.Slot.Footer.SpinButtons
{
    public class SpinButtonStateIds
    {
        public readonly string EnabledSpin;
        public readonly string DiabledSpin;
        public readonly string EnabledStop;
        public readonly string DisabledStop;
        public readonly string EnabledSkip;
        public readonly string DisabledSkip;

        private SpinButtonStateIds(string enabledSpin, string diabledSpin, string enabledStop, string disabledStop, string enabledSkip, string disabledSkip)
        {
            EnabledSpin = enabledSpin;
            DiabledSpin = diabledSpin;
            EnabledStop = enabledStop;
            DisabledStop = disabledStop;
            EnabledSkip = enabledSkip;
            DisabledSkip = disabledSkip;
        }

        /// <summary>
        /// The three sets share the skip ids and differ only in the spin or stop ids.
        /// </summary>
        public static readonly SpinButtonStateIds AutoSpin = 
            new SpinButtonStateIds("up3", "dis3", "up6", "dis6", "up8", "dis8");

        public static readonly SpinButtonStateIds AutoSpinOnFreeSpins = 
            new SpinButtonStateIds("up5", "dis5", "up6", "dis6", "up8", "dis8");

        public static readonly SpinButtonStateIds ActiveAutoSpin = 
            new SpinButtonStateIds("up5", "dis5", "up4", "dis4", "up8", "dis8");
    }
}
