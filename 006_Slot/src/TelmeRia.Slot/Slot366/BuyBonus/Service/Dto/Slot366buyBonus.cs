/*
 * Response shape for a bonus purchase: re-spin state, free spins, user balance, next route and a
 * max-bet flag wrapped in its own object.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot366.BuyBonus.Service.Dto
{
    public class Slot366BuyBonusDto
    {
        public Slot366MaasReSpins ReSpin { get; set; }

        public FreeSpinsDto FreeSpins { get; set; }

        public MaasUserStatus UserBalance { get; set; }
        
        public NextRouteModel Route { get; set; }

        public Slot366MaxBet MaxBet { get; set; }
    }

    public class Slot366MaxBet
    {
        public bool MaxBet { get; set; }
    }
}
