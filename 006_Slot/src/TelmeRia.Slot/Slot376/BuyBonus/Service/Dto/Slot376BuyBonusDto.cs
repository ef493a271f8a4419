/*
 * Holds a bonus purchase result for Slot376BuyBonusSpinModelProvider to read. It carries the
 * free-spin data, user balance, next route, a mode id and a max-bet flag, with the mode id and the
 * flag each wrapped in a small class. It has settable properties only and no logic.
 */
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus.Service.Dto;

public class Slot376BuyBonusDto
{
    public Slot376BuyBonusFreeSpinMode FreeSpinMode { get; set; }
    public FreeSpinsDto FreeSpins { get; set; }
    public MaasUserStatus UserBalance { get; set; }
    public NextRouteModel Route { get; set; }
    public Slot376MaxBet MaxBet { get; set; }
}

public class Slot376BuyBonusFreeSpinMode
{
    public int ModeId { get; set; }
}

public class Slot376MaxBet
{
    public bool MaxBet { get; set; }
}
