/*
 * Holds two base-game shapes. The first is a mutable SKU payload implementing IBaseGameSkuData,
 * with machine, setting, base bet and spin count. The second is an immutable reward record whose
 * lowercase properties can be filled only through its JSON constructor.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.SkuData
{
    public class BaseGameSkuData : IBaseGameSkuData
    {
        public int MachineId { get; set; }
        public int SettingId { get; set; }
        public double BaseBet { get; set; }
        public int SpinAmount { get; set; }
    }

    public class BaseGameSkuRewardData
    {
        /// <summary>
        /// Newtonsoft matches constructor parameters to JSON properties by name, and this is the
        /// only place the get-only properties can be set, so renaming a parameter stops that
        /// property from being filled.
        /// </summary>
        [JsonConstructor]
        public BaseGameSkuRewardData(string id, long betValue, int settingId, int machineId, string status, int remainingSpins, double winAmount, long expiration)
        {
            this.id = id;
            this.betValue = betValue;
            this.settingId = settingId;
            this.machineId = machineId;
            this.status = status;
            this.remainingSpins = remainingSpins;
            this.winAmount = winAmount;
            this.expiration = expiration;
        }

        public string id { get; }
        public long betValue { get; }
        public int settingId { get; }
        public int machineId { get; }
        public string status { get; }
        public int remainingSpins { get; }
        public double winAmount { get; }
        public long expiration { get; }
    }
}
