/*
 * Converts server response models into read-only user state objects. Each reward entry becomes one
 * BaseGameSkuUserState, with every field copied one to one except the status string, which is
 * parsed into an enum.
 */
using System.Linq;
using Monosyne.Ext;
using Slots.Common.API.Model.BaseGameSku;

namespace Slots.Common.BaseGameSku
{
    public class BaseGameSkuUserState
    {
        public string Id { get; }
        public int MachineId { get; }
        public BaseGameSkuStatus Status { get; }
        public long BetValue { get; }
        public int SpinAmount { get; }
        public int SettingId { get; }
        public double WinAmount { get; }
        public double Expiration { get; }

        public BaseGameSkuUserState(BaseGameStateResponse state)
        {
            Id = state.Id;
            MachineId = state.MachineId;
            // Activated is passed to ParseValuedEnum as the fallback value for the status.
            Status = state.Status.ParseValuedEnum(BaseGameSkuStatus.Activated);
            BetValue = state.BetValue;
            SpinAmount = state.RemainingSpins;
            SettingId = state.SettingId;
            WinAmount = state.winAmount;
            Expiration = state.expiration;
        }
    }

    public class BaseGameSkuUserStates
    {
        public System.Collections.Generic.IList<BaseGameSkuUserState> Rewards { get; }

        public BaseGameSkuUserStates(BaseGameSkuUserStateResponse response)
        {
            // Rewards stays null, not empty, when the response or its Rewards list is null.
            // Otherwise each entry maps to one state, in the same order.
            Rewards = response?.Rewards?.Select(t => new BaseGameSkuUserState(t)).ToList();
        }
    }
}
