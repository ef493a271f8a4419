/*
 * Drives the footer for this slot from game-state and bet events, adding free-spin and
 * super-free-spin rules on top of the default text footer. Five named conditions are fetched once
 * in the constructor and read on each event to decide which footer modes to leave and whether the
 * spin button goes busy or idle. The bet display has two sources: ordinary BetChanged messages,
 * which are dropped while the shared storage holds the average-bet tag, and average-bet update
 * events, which write the average into both bet and total bet.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot379.Model;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using TelmeRia.Slot.Slot.Slot382.Events;

namespace TelmeRia.Slot.Slot.Slot379.Features.Footer
{
    internal class Slot379FooterWithGameStateMachine<TFooter> :
        DefaultFooterWithGameStateMachineWithText<TFooter>, IListener<Slot382AverageBetUpdateEvent>
        where TFooter : SpinStopFooter
    {
        private readonly IResponseProvider<Slot379MaasStartGameModel> _startGameResponseProvider;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly ICondition _isSuperFs;
        private readonly ICondition _isEndSuperFs;
        private readonly ICondition _isSuperFreeSpinsEndCurrentRound;
        private readonly ICondition _isSuperFreeSpinsRecovery;
        private readonly ICondition _isFreeSpinsEnd;

        public Slot379FooterWithGameStateMachine(IEventAggregator eventAggregator,
            IFooterFreeSpinsTotalWinController footerFreeSpinsTotalWinController,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams, IConditionProvider conditionProvider,
            IResponseProvider<Slot379MaasStartGameModel> startGameResponseProvider,
            ISlotSharedDataStorage sharedDataStorage, string winBoxText = "Good  Luck  !",
            string noWinBoxText = "") : base(eventAggregator, footerFreeSpinsTotalWinController, controlFactory,
            faceliftFeatureChecker, gameSession, featuresChecker,
            skinableUnitKeeper, slotParams, winBoxText, noWinBoxText)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _sharedDataStorage = sharedDataStorage;
            _isSuperFs = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
            _isEndSuperFs = conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpins");
            _isSuperFreeSpinsEndCurrentRound =
                conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsCurrentRound");
            _isSuperFreeSpinsRecovery = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsRecovery");
            _isFreeSpinsEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEndFunc");
        }

        public override void Initialize()
        {
            // Free-spin mode is on only when the start-game response reports a current free-spin
            // amount above zero; a missing FreeSpins block makes the lifted comparison false, so
            // the footer starts in normal mode. The mode is set before base.Initialize runs.
            _footer.SetFreeSpinMode(_startGameResponseProvider.Current.FreeSpins?.CurrentFreeSpinAmount > 0f);
            base.Initialize();
        }

        public override void Handle(Ended message)
        {
            // Free-spin footer modes are switched off in two cases: the super-free-spins end
            // condition holds while super free spins are no longer active, or regular free spins
            // have ended. SkipIdle is cleared together with them.
            if ((!_isSuperFs.IsSatisfied() && _isEndSuperFs.IsSatisfied()) || _isFreeSpinsEnd.IsSatisfied())
            {
                _footer.SetFreeSpinMode(false);
                _footer.SetAdditionalFreeSpinsMode(false);
                _footer.SetUpgradeButtonFreeSpinMode(false);
                SkipIdle = false;
            }

            // At the end of a super-free-spins round the button is put in the busy state and
            // controls are not touched; otherwise the footer returns to idle with controls
            // enabled.
            if (_isSuperFreeSpinsEndCurrentRound.IsSatisfied())
            {
                _footer.ToBusySpin();
            }
            else
            {
                _footer.ToIdleSpin();
                _footer.EnableControls(true);
            }
        }

        public override void Handle(BetChanged message)
        {
            // While the shared storage holds this tag the bet display is driven by
            // Slot382AverageBetUpdateEvent, so ordinary bet changes are ignored.
            if (_sharedDataStorage.ContainsTag("AverageBetSocialJackpot"))
            {
                return;
            }
            
            base.Handle(message);
        }

        public override void Handle(Recovery message)
        {
            // In super-free-spins recovery the total bet is taken from the saved super-free-spins
            // info, before the base recovery handling runs.
            if (_startGameResponseProvider.Current.SuperFreeSpinsInfo != null)
            {
                var totalBet = _startGameResponseProvider.Current.SuperFreeSpinsInfo.Bet;
                if (_isSuperFreeSpinsRecovery.IsSatisfied())
                {
                    _footer.SetTotalBet(totalBet);
                }
            }

            base.Handle(message);
        }
        
        public void Handle(Slot382AverageBetUpdateEvent message)
        {
            // Bet and total bet both receive the same average value.
            _footer.SetBet(message.AverageBet);
            _footer.SetTotalBet(message.AverageBet);
        }
    }
}
