/*
 * Defines the data exchanged with the server for this slot: start-game, spin, free-spin and
 * power-play requests and responses, plus the sticky-icon, explosion and replacement payloads they
 * carry. The power-play response inherits every field of the regular spin response and adds
 * power-spin and SKU reward data. The free-spin response repeats most of the same fields on its
 * own and adds accumulated win and power-spin data. Sticky icons, explosions and mystery
 * replacements use the same DTO types in spin, free-spin and start-game responses, so changing one
 * of those types changes all three.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.PowerPlay;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.PowerPlaySku;
using TelmeRia.Shared.Maas.Features.SkuReward;

namespace TelmeRia.Slot.Slot.Slot355.Api.Dto
{
    /// <summary>
    /// Carries a single icon id and is used as ReplaceIconsByPositions in the spin, free-spin and
    /// start-game responses.
    /// </summary>
    public class Slot355MysteryFakeReelsReplacementDto
    {
        public int IconId { get; set; }
    }
}

namespace TelmeRia.Slot.Slot.Slot355.Api.Dto.Spin
{
    public class Slot355MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        public long Bet { get; set; }
        public long AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public Slot355NewStickyIconsDto NewStickyIcons { get; set; }
        /// <summary>
        /// PreviousStickyIcons and Explosions share one type, so both arrive as a map from a string
        /// key to a from/to icon pair.
        /// </summary>
        public Slot355ReplacementsDto PreviousStickyIcons { get; set; }
        public Slot355ReplacementsDto Explosions { get; set; }
        public Slot355MysteryFakeReelsReplacementDto ReplaceIconsByPositions { get; set; }
    }

    public class Slot355SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}

namespace TelmeRia.Slot.Slot.Slot355.Api.Dto.PowerPlay
{
    /// <summary>
    /// Everything in the regular spin response is inherited, so a field added there also appears in
    /// power-play responses.
    /// </summary>
    public class Slot355MaasPowerPlaySpinResponse : Spin.Slot355MaasSpinResponse,
        IPowerPlayInfoContainableResponse, 
        IPowerPlaySkuDataResponse
    {
        public PowerPlayDto PowerSpin { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }


    /// <summary>
    /// Adds nothing to the spin request; it is a separate type that carries the same SpinBet and
    /// RequestGuid.
    /// </summary>
    public class Slot355PowerPlayRequestDto : Spin.Slot355SpinRequestDto
    {
    }
}

namespace TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins
{
    public class Slot355FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }

    /// <summary>
    /// Declared separately rather than derived from the spin response, so the fields the two share
    /// have to be kept in step by hand.
    /// </summary>
    public class Slot355MaasFreeSpinResponse : IFreeSpinInfoContainableResponse,
        IFreeSpinsSkuDataResponse, IPowerPlayInfoContainableResponse
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public PowerPlayDto PowerSpin { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public Slot355NewStickyIconsDto NewStickyIcons { get; set; }
        public Slot355ReplacementsDto PreviousStickyIcons { get; set; }
        public Slot355ReplacementsDto Explosions { get; set; }
        public Slot355MysteryFakeReelsReplacementDto ReplaceIconsByPositions { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }

    public class Slot355NewStickyIconsDto
    {
        /// <summary>
        /// Positions are held as strings, as are the keys of Slot355ReplacementsDto.Replacements.
        /// </summary>
        public List<string> Positions { get; set; }
    }

    public class Slot355ReplacementsDto
    {
        public Dictionary<string, Replacement> Replacements { get; set; }
    }

    public class Replacement
    {
        /// <summary>
        /// fromIcon and toIcon keep lower-case names, unlike every other property in these DTOs.
        /// </summary>
        public int fromIcon { get; set; }
        public int toIcon { get; set; }
    }
}

namespace TelmeRia.Slot.Slot.Slot355.Api.Dto.StartGame
{
    public class Slot355MaasStartGameResponse
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        
        /// <summary>
        /// Holds two views of the bet: Bets as MaasBetDto here and Bet as TypedBetDto below.
        /// </summary>
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        
        public FreeSpinsDto FreeSpins { get; set; }

        /// <summary>
        /// Start game uses Slot332AccumulatedWin and ProgressStateDto, while the free-spin response
        /// uses VellaTixFreeSpinAccumulatedWin and ProgressUpdateDto, so restored state and
        /// per-spin updates are read through different types.
        /// </summary>
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public ProgressStateDto Progressions { get; set; }
        
        public Slot355ReplacementsDto PreviousStickyIcons { get; set; }
        
        public Slot355MysteryFakeReelsReplacementDto ReplaceIconsByPositions { get; set; }
        
        public PowerPlayDto PowerSpin { get; set; }
        public TypedBetDto Bet { get; set; }
    }
}
