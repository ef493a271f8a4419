/*
 * Reports the denomination feature as always active, with no condition or state checked.
 */
using TelmeRia.Slot.Slot.Slot270;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292DenominationFeatureStateProvider : IDenominationFeatureStateProvider
    {
        public bool IsDenominationFeatureActive()
        {
            return true;
        }
    }
}
