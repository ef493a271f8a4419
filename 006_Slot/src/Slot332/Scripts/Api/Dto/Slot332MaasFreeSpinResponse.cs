/*
 * Response type bound to the "freeSpin" route. It is adapted into the same Slot332MaasSpinModel as
 * a regular spin. Besides the field, balance, win, combinations and route data, it carries the
 * rising-wild state: current and total wild counts, the feature trigger, the symbol replacements
 * and the free spin mode.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot332.Api.Dto
{
    public class Slot332MaasFreeSpinResponse
    {
        public GameField GameField { get; set; }
        /// <summary>
        /// Of the three responses, only this free spin one carries a second field kept beside
        /// GameField.
        /// </summary>
        public GameField GameFieldBeforeModification { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        /// <summary>
        /// AccumulatedWin appears here and in the start-game response, but not in the regular spin
        /// response.
        /// </summary>
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public ProgressionByBet ProgressionsByBet { get; set; }
        public Slot332RisingWildsCountDto WildCount { get; set; }
        public RisingWildFeatureTrigger WildFeatureTrigger { get; set; }
        public Slot332WildFeatureModifications WildFeatureModifications { get; set; }
        public Slot332FreeSpinModeIdDto FreeSpinMode { get; set; }
        public Slot332TotalWildCountDto TotalWildCount { get; set; }
    }
}
