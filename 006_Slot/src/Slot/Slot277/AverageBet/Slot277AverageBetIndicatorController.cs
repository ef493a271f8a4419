/*
 * Keeps the average-bet indicator on the screen in step with the condition named
 * IsDenominationIndicatorActive. It also plays the activation sound when the indicator is about to
 * go from off to on.
 */
using TelmeRia.Core.Conditions;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot277.AverageBet
{
    public class Slot277AverageBetIndicatorController
    {
        #region Fields

        private readonly Slot277AverageBetIndicatorScreen _topPanelScreen;
        private readonly IStageHolder _stageHolder;
        private readonly ICondition   _denominationIndicatorActiveCondition;

        #endregion

        #region Constructor

        public Slot277AverageBetIndicatorController(Slot277AverageBetIndicatorScreen topPanelScreen,
                                                    IConditionProvider              conditionProvider,
                                                    IStageHolder                    stageHolder)
        {
            _topPanelScreen = topPanelScreen;
            _stageHolder = stageHolder;
            _denominationIndicatorActiveCondition = conditionProvider.GetCondition<ICondition>("IsDenominationIndicatorActive");
        }

        #endregion

        #region Public Methods

        public void UpdateIndicator()
        {
            // The condition is re-evaluated on each call; nothing is cached.
            if (_denominationIndicatorActiveCondition.IsSatisfied())
            {
                _topPanelScreen.EnableIndicator();
            }
            else
            {
                _topPanelScreen.DisableIndicator();
            }
        }

        public void PlayUpdateIndicatorSound()
        {
            // Fires only on the off-to-on edge: it checks the screen flag before UpdateIndicator
            // sets it, so callers must call this method first. The returned task is not awaited,
            // so the method returns while the sound plays.
            if (_denominationIndicatorActiveCondition.IsSatisfied() && !_topPanelScreen.IsIndicatorEnabled)
            {
                _topPanelScreen.PlayActivateSoundAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
        }

        #endregion
    }
}
