/*
 * Turns the social jackpot anticipation animation on and off during respins by listening to the
 * game state machine. After each request to stop respins, it compares sticky icon counts and
 * remaining respins against a threshold; on entering the end of respins, it switches the animation
 * off. Single-grid mode looks only at the "Regular" icon set. Double-grid mode looks at the
 * "GRID_0" and "GRID_1" sets together with each grid's respin counter. Both grid-mode conditions
 * are fetched by name once, in the constructor.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.SocialJackpot
{
    public class Slot409SjPanelAnticipationComponent : SlotComponent
    {
        /// <summary>
        /// Количество иконок, при котором активируется анимация ожидания
        /// </summary>
        private const int IconsToAnticipation = 14;

        private readonly Slot409DoubleRsCounterProvider _doubleRsCounterProvider;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotItemAnticipationController;
        private readonly Slot409StickyIconsProvider _singleSlotStickyIconsProvider;
        private readonly Slot409StickyIconsProvider _doubleSlotStickyIconsProvider;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly ICondition _isSingleGridMode;
        private readonly ICondition _isDoubleGridMode;

        public Slot409SjPanelAnticipationComponent(
            Slot409DoubleRsCounterProvider doubleRsCounterProvider,
            IConditionProvider conditionProvider,
            ISocialJackpotItemAnticipationController socialJackpotItemAnticipationController,
            Slot409StickyIconsProvider singleSlotStickyIconsProvider,
            Slot409StickyIconsProvider doubleSlotStickyIconsProvider,
            IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _doubleRsCounterProvider = doubleRsCounterProvider;
            _socialJackpotItemAnticipationController = socialJackpotItemAnticipationController;
            _singleSlotStickyIconsProvider = singleSlotStickyIconsProvider;
            _doubleSlotStickyIconsProvider = doubleSlotStickyIconsProvider;
            _gameStateMachine = gameStateMachine;
            _isSingleGridMode = conditionProvider.GetCondition<ICondition>("IsSingleRsGridMode");
            _isDoubleGridMode = conditionProvider.GetCondition<ICondition>("IsDoubleRsGridMode");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Both handlers are attached to the same Finished event with the enable check added
            // first, so in double-grid mode the disable check can turn off an animation the enable
            // check has just turned on.
            _gameStateMachine.GetMakeRequestToStopRespins().Finished += EnableAnticipationIfNeeded;
            _gameStateMachine.GetMakeRequestToStopRespins().Finished += DisableAnticipationByCondition;
            // Entering end of respins disables the animation unconditionally; in single-grid mode
            // this is the only place this component turns it off.
            _gameStateMachine.GetEndOfReSpins().Entering += DisableAnticipation;
        }

        public override void Unsubscribe()
        {
            // Removes exactly the handlers added in Subscribe, with base.Unsubscribe last to
            // mirror base.Subscribe running first.
            _gameStateMachine.GetMakeRequestToStopRespins().Finished -= EnableAnticipationIfNeeded;
            _gameStateMachine.GetMakeRequestToStopRespins().Finished -= DisableAnticipationByCondition;
            _gameStateMachine.GetEndOfReSpins().Entering -= DisableAnticipation;
            base.Unsubscribe();
        }

        private void EnableAnticipationIfNeeded()
        {
            // The count must equal IconsToAnticipation exactly, so a grid with 13 or 15 sticky
            // icons does not qualify. In double-grid mode a grid counts only while its respin
            // counter is not zero: GRID_0 with 14 icons and 2 respins left enables the animation
            // even if GRID_1 has 3 icons.
            if (_isSingleGridMode.IsSatisfied() && _singleSlotStickyIconsProvider.GetAllIcons("Regular").Count == IconsToAnticipation)
                _socialJackpotItemAnticipationController.Enable();
            else if (_isDoubleGridMode.IsSatisfied())
                if ((_doubleSlotStickyIconsProvider.GetAllIcons("GRID_0").Count == IconsToAnticipation && _doubleRsCounterProvider.GetCounterByTag("GRID_0").ReSpinCount != 0) ||
                    (_doubleSlotStickyIconsProvider.GetAllIcons("GRID_1").Count == IconsToAnticipation && _doubleRsCounterProvider.GetCounterByTag("GRID_1").ReSpinCount != 0))
                    _socialJackpotItemAnticipationController.Enable();
        }

        private void DisableAnticipation() => _socialJackpotItemAnticipationController.Disable();

        /// <summary>
        /// Acts only in double-grid mode. Example: GRID_0 has 14 icons and 0 respins left, GRID_1
        /// has 14 icons and 1 left. The enable check turns the animation on through GRID_1, then
        /// this check turns it off through GRID_0.
        /// </summary>
        private void DisableAnticipationByCondition()
        {
            if (_isDoubleGridMode.IsSatisfied() && ShouldDisableAnticipation())
                _socialJackpotItemAnticipationController.Disable();
        }

        private bool ShouldDisableAnticipation()
        {
            return (_doubleSlotStickyIconsProvider.GetAllIcons("GRID_0").Count == IconsToAnticipation && _doubleRsCounterProvider.GetCounterByTag("GRID_0").ReSpinCount == 0) ||
                   (_doubleSlotStickyIconsProvider.GetAllIcons("GRID_1").Count == IconsToAnticipation && _doubleRsCounterProvider.GetCounterByTag("GRID_1").ReSpinCount == 0);
        }
    }
}
