/*
 * Works out the coin value on a cash icon: the pay-table prize scaled by the current bet, plus any
 * scatter upgrade stored for that reel position. The pay table always comes from the start-game
 * model. Upgrade data comes from the start-game model while the IsBeginReSpinOrRecovery condition
 * holds, and from the latest spin model otherwise. All scaling multiplies by the bet manager's
 * FeatureValue and divides by the config's LinesCount.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using JetBrains.Annotations;
using Monosyne;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot336.CashIcons
{
    [UsedImplicitly]
    public class Slot336ChipsValueProvider : ISlot336ChipsValueProvider
    {
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly ISlot336SlotConfig _slotConfig;
        private readonly ICondition _isBeginReSpinOrRecovery;

        public Slot336ChipsValueProvider(IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
            IBetManagerProvider betManager, ISlot336SlotConfig slotConfig,
            IResponseProvider<Slot336MaasSpinModel> spinResponseProvider, IConditionProvider conditionProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _betManagerProvider = betManager;
            _slotConfig = slotConfig;
            _isBeginReSpinOrRecovery = conditionProvider.GetCondition<ICondition>("IsBeginReSpinOrRecovery");
        }

        /// <summary>
        /// Uses the first prize of the row whose id matches. With prize 5, FeatureValue 1000 and
        /// LinesCount 50 the base is 5 * 1000 / 50 = 100, and the upgrade is added on top. An
        /// unknown icon id returns 0 with no upgrade added.
        /// </summary>
        public long GetChipValue(int iconId, Point position, bool isValueCollection = false, bool isJackpot = false)
        {
            var paytableItem =
                _startGameResponseProvider.Current.PayTable.FirstOrDefault(x => x.id == iconId);
            if (paytableItem == null)
            {
                return 0;
            }

            var prize = paytableItem.prizes.First();
            return GetChipValueUpgrade(position, isValueCollection) +
                   prize * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount;
        }

        /// <summary>
        /// Scales a raw upgrade value by the bet with no rounding: 1.5 with FeatureValue 1000 and
        /// LinesCount 50 gives 30.
        /// </summary>
        public double GetChipValueCurrentUpgradeWithBet(double value)
        {
            return value * _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount;
        }

        /// <summary>
        /// Returns 0 when there is no model, when its list is empty, or when no entry matches both
        /// X and Y. Otherwise it takes the remaining upgrade (Total minus Current), or the full
        /// Total when isValueCollection is set, times the per-line value, and the cast to long
        /// truncates. With Total 3, Current 1 and a per-line value of 20, this gives 40, or 60 for
        /// a value collection.
        /// </summary>
        private long GetChipValueUpgrade(Point position, bool isValueCollection)
        {
            var scattersUpdateModel = _isBeginReSpinOrRecovery.IsSatisfied()
                ? _startGameResponseProvider.Current?.ReSpinScattersUpdateModel
                : _spinResponseProvider.Current?.ReSpinScattersUpdateModel;

            var chipValue = _betManagerProvider.BetManager.FeatureValue / _slotConfig.LinesCount;

            if (scattersUpdateModel == null || !scattersUpdateModel.ScattersUpdateModels.Any())
            {
                return 0L;
            }

            var scatterUpdateModel = scattersUpdateModel.ScattersUpdateModels.FirstOrDefault(x =>
                x.Position.X == position.X && x.Position.Y == position.Y);
            if (scatterUpdateModel == null)
            {
                return 0L;
            }

            if (!isValueCollection)
            {
                return (long)((scatterUpdateModel.TotalUpgradeValue - scatterUpdateModel.CurrentUpgradeValue) * chipValue);
            }

            return (long)(scatterUpdateModel.TotalUpgradeValue * chipValue);
        }
    }
}
