/*
 * Handles the stop-pressed message for the wild meters. When the rising-wild condition holds, it
 * sets the main meter counter at once and returns: to the main default value in a plain spin, or
 * to total wilds minus rising wilds in free spins. Otherwise it starts the up animation on every
 * meter whose progress item reports an update and sets that meter's counter to the new total.
 * After all animations finish, it re-applies highlighting. Cancellation of the stage token is
 * caught and ignored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Wild.View;
using Slots.Common.StagesBase;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot332.Model;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot332.Wild
{
    public class Slot332WildMeterStopPressedComponent : ListenerSlotComponent, IListener<StopPressed>
    {
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<Slot332MaasSpinModel> _spinModel;
        private readonly Slot332RisingMainWildMeterController _mainWildMeterController;
        private readonly Slot332HighlightWildMeterController _highlightWildMeterController;
        private readonly GameFeatureManager _featureManager;
        private readonly ICondition _isRisingWildFeatureTriggered;
        private readonly Slot332WildDataProvider _wildDataProvider;
        private readonly Slot332WildMetersController _metersController;
        private readonly Slot332WildConfig _wildConfig;

        public Slot332WildMeterStopPressedComponent(
            IStageHolder stageHolder,
            IResponseProvider<Slot332MaasSpinModel> spinModel,
            Slot332RisingMainWildMeterController mainWildMeterController,
            Slot332HighlightWildMeterController highlightWildMeterController,
            GameFeatureManager featureManager, 
            IConditionProvider conditionProvider,
            Slot332WildDataProvider wildDataProvider,
            Slot332WildMetersController metersController, 
            Slot332WildConfig wildConfig)
        {
            _stageHolder = stageHolder;
            _spinModel = spinModel;
            _mainWildMeterController = mainWildMeterController;
            _highlightWildMeterController = highlightWildMeterController;
            _featureManager = featureManager;
            _wildDataProvider = wildDataProvider;
            _metersController = metersController;
            _wildConfig = wildConfig;

            // The condition is resolved once, by name, when the component is constructed.
            _isRisingWildFeatureTriggered = conditionProvider.GetCondition<ICondition>("IsRisingWildFeatureTriggered");
        }
        
        /// <summary>
        /// Handle returns void, so this is async void; only OperationCanceledException is caught
        /// inside it.
        /// </summary>
        public async void Handle(StopPressed message)
        {
            try
            {
                if (_isRisingWildFeatureTriggered.IsSatisfied())
                {
                    // A FreeSpinModeId of -1 selects the plain-spin branch; any other value is
                    // treated as free spins mode.
                    if (_spinModel.Current.FreeSpinModeId == -1) // just spin
                    {
                        _mainWildMeterController.SetWildCounter(_wildDataProvider.GetDefaultProgressValue("main"));
                    }
                    else // in fs mode
                    {
                        // For example, 10 total wilds with 4 rising wilds sets the counter to 6.
                        _mainWildMeterController.SetWildCounter(_spinModel.Current.TotalWildCount - _spinModel.Current.RisingWildCount);
                    }
                    // Returns before the meter transition, so no up animation or re-highlighting
                    // runs in this case.
                    return;
                }

                // Passes the current stage's cancellation token, so cancelling the stage cancels
                // the up animations.
                await StopTransitionWildFeatureAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async Task StopTransitionWildFeatureAsync(CancellationToken token)
        {
            var tasks = new List<Task>();
            foreach (var wildId in _wildConfig.WildProgressTagsByTag.Keys)
            {
                var currentAmount = _wildDataProvider.GetCurrentProgress(wildId); 
                // Meters whose progress item reports no update keep their current counter and are
                // not animated.
                if (currentAmount.Updated())
                {
                    // Each up animation is started without being awaited, and the meter's counter
                    // is set right after the animation starts.
                    tasks.Add(_metersController.UpAsync(wildId, token));
                    _metersController.SetWildCounter(wildId, (int)currentAmount.Total);
                }
            }
            // With no updated meters the list is empty and WhenAll completes at once, so
            // highlighting still runs.
            await Task.WhenAll(tasks);
            _highlightWildMeterController.HighlightIfNeed(_featureManager.TotalFeatureValue);
        }
    }
}
