/*
 * When win-line presentation starts in the base game, writes the spin's win amount to the footer
 * total-win text and credits it to the game session. Spins with zero win, free spins and the
 * free-spins end are skipped. The footer highlight also plays when scatters are present, scatters
 * are unlocked and the win exceeds the free-spins controller's current total win.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Footer;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot361.Progression
{
    public class Slot361WinAccumulationComponent : ListenerSlotComponent, IListener<WinLineEvents.Start>
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IFooterFreeSpinsTotalWinController _totalWinController;
        private readonly Slot361FooterHighlightController _footerHighlightController;
        private readonly IResponseProvider<Slot361MaasSpinModel> _maasSpinResponseProvider;
        private readonly IGameSession _gameSession;
        private readonly IFooterWithTotalWin _footer;

        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        
        /// <summary>
        /// Each condition is looked up once by name in the constructor and evaluated again on every
        /// check.
        /// </summary>
        private readonly ICondition _isFreeSpinsCondition;
        private readonly ICondition _isFreeSpinsEndCondition;
        private readonly ICondition _isAnyScat;
        private readonly ICondition _unlockScatters;
        private readonly ICondition _isFsTrigger;

        public Slot361WinAccumulationComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            IConditionProvider conditionProvider,
            IFooterFreeSpinsTotalWinController totalWinController,
            Slot361FooterHighlightController footerHighlightController,
            IResponseProvider<Slot361MaasSpinModel> maasSpinResponseProvider,
            IGameSession gameSession,
            IFooterWithTotalWin footer,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _isFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isFreeSpinsEndCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
            _isAnyScat = conditionProvider.GetCondition<ICondition>("IsAnyScatters");
            _unlockScatters = conditionProvider.GetCondition<ICondition>("UnlockScatters");
            _isFsTrigger = conditionProvider.GetCondition<ICondition>("IsFreeSpinsTrigger");

            _stateMachine = stateMachine;
            _totalWinController = totalWinController;
            _footerHighlightController = footerHighlightController;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _gameSession = gameSession;
            _footer = footer;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        /// <summary>
        /// The free-spins total win is reset only while the free-spins trigger condition holds;
        /// otherwise the method returns without touching it.
        /// </summary>
        private void ResetCurrentTotalWin()
        {
            if (!_isFsTrigger.IsSatisfied())
            {
                return;
            }

            _totalWinController.ResetCurrentTotalWin();
        }

        public void Handle(WinLineEvents.Start message)
        {
            // A zero win returns early, so the footer text is left unchanged and no coins are
            // added; free spins and the free-spins end take the same early exit.
            if (_maasSpinResponseProvider.Current.WinAmount == 0 || _isFreeSpinsCondition.IsSatisfied() || _isFreeSpinsEndCondition.IsSatisfied())
            {
                return;
            }

            if (WinCondition())
            {
                _footerHighlightController.Win();
            }
            
            // The footer text is replaced with the whole spin win, not added to whatever it showed
            // before.
            _footer.TotalWinText.TextRenderer.Text = _maasSpinResponseProvider.Current.WinAmount.ToCommaSeparatedString();
            // The amount is credited once for each WinLineEvents.Start message handled, so a
            // second message for the same spin credits it again.
            _gameSession.AddToCoinsFromSlot(_maasSpinResponseProvider.Current.WinAmount);   
        }

        /// <summary>
        /// For example, with scatters present and unlocked, a win of 500 against a current total of
        /// 300 plays the highlight, but a win of 300 against 300 does not, because the comparison
        /// is strict.
        /// </summary>
        private bool WinCondition()
        {
            return _isAnyScat.IsSatisfied() && _unlockScatters.IsSatisfied() &&
                   _maasSpinResponseProvider.Current.WinAmount > _totalWinController.CurrentTotalWin;
        }
    }
}
