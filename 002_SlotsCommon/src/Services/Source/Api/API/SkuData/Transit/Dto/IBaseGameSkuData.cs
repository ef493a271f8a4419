/*
 * Settable fields describing a base game purchase: the machine, the setting, the base bet and the
 * number of spins.
 */
namespace Slots.Common.API.Model.SkuData
{
    public interface IBaseGameSkuData
    {
        int MachineId { get; set; }
        int SettingId { get; set; }
        double BaseBet { get; set; }
        int SpinAmount { get; set; }
    }
}
