/*
 * Payload carrying a single machine id.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class PowerPlaySkuData
    {
        public int MachineId { get; set; }
    }
}
