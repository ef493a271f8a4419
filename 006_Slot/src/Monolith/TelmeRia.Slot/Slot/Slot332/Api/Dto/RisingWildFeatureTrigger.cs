/*
 * Carries the rising-wild feature's trigger state as a plain string.
 */
namespace TelmeRia.Slot.Slot.Slot332.Api.Dto
{
    public class RisingWildFeatureTrigger
    {
        public string TriggerStatus { get; set; }
    }
}
