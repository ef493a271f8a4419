/*
 * Shows the feature-bet popup and reports whether the player went through with it.
 * OnInitializeAsync creates the popup of type T, fills it with one value per feature bet entry and
 * wires its events. OnStart then shows it modally on the current stage and completes with true
 * once it closes, while navigating back completes with false. A selection writes the chosen id
 * into the shared bet manager. Initialization has to finish before OnStart, since OnStart uses the
 * popup that initialization creates.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components.FeatureBet;
using Monosyne;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot221.FeatureBet
{
    public class Slot221FeatureBetPopupController<T> : ControllerWithResultBase<bool> where T : Slot221FeatureBetPopup
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private readonly IStageHolder _stageHolder;

        private FeatureBetFeatureManager BetManager;

        private Slot221FeatureBetPopup _popup;

        public Slot221FeatureBetPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, IBetManagerProvider betManagerProvider)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            // An as-cast, so this is null when the provider's manager is of another type.
            BetManager = betManagerProvider.BetManager as FeatureBetFeatureManager;
        }

        protected override async void OnStart()
        {
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            Complete(true);
        }

        protected override async Task OnInitializeAsync()
        {
            // Cancelling the stage token while the popup is being created is swallowed, and _popup
            // is then never assigned.
            try
            {
                var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = (Slot221FeatureBetPopup)await _slotUiControlFactory.CreateAndInitializeAsync<T>(cancellationToken);
                _popup.OnNavigatedBack += PopupOnOnNavigatedBack;
                // Entries are sorted by reel count, ascending. Each value is the bet value times
                // the feature value as a long, so bet value 2 and feature value 50 give 100.
                var features = BetManager.FeatureBetValues.OrderBy(i => i.Reels.Count).Select(i => (long)i.BetValue * BetManager.FeatureValue).ToList();
                _popup.SetFeatureBetValues(features);
                _popup.Selected += OnFeatureSelected;
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        private void OnFeatureSelected(int id)
        {
            // Unsubscribes after the first selection, so later selections leave the id unchanged.
            _popup.Selected -= OnFeatureSelected;
            BetManager.FeatureBetId = id;
        }

        private void PopupOnOnNavigatedBack()
        {
            // One-shot handler that ends the controller with a false result.
            _popup.OnNavigatedBack -= PopupOnOnNavigatedBack;
            Complete(false);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null-conditional because cancelled initialization leaves no popup to dispose.
            _popup?.Dispose();
        }
    }
}
