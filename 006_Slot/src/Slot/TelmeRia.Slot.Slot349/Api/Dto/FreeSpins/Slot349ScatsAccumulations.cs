/*
 * Wrapper that holds one Slot349ScatCollection under the ScatCollection property.
 */
namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins
{
    public class Slot349ScatsAccumulations
    {
        public Slot349ScatCollection ScatCollection { get; set; }
    }
}
