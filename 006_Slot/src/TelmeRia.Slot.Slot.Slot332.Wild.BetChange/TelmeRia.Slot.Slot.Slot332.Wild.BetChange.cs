/*
 * Shows a popup when the bet changes while the data provider reports wild progress stored for the
 * previous bet value, then updates the wild meters for the new bet.
 * Slot332WildMeterBetChangeComponent reacts to BetChanged messages, runs one handling at a time
 * through a one-slot semaphore, and opens Slot332BetChangePopupController through the popup
 * manager. That controller builds a Slot332ChangeBetPopup, shows it modally and completes when the
 * show call returns. The footer spin button is set busy while a handling runs and set back to idle
 * on every exit path.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Footer;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using ZALVETIA.Common.UI.UserInterface.Popups;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot332.Wild.BetChange
{
    public class Slot332BetChangePopupController : ControllerWithResultBase
    {
        private Slot332ChangeBetPopup _popup;

        private readonly string _winAmount;

        /// <summary>
        /// Represents a factory responsible for creating control objects specific to the current slot machine
        /// machines
        /// </summary>
        private readonly ISlotUiControlFactory _controlFactory;

        private readonly IStageHolder _stageHolder;

        public Slot332BetChangePopupController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder)
        {
            this._controlFactory = controlFactory;
            this._stageHolder = stageHolder;
        }

        /// <summary>
        /// Builds the popup with the current stage's cancellation token; if that token cancels
        /// first, the exception is swallowed and _popup stays null, which OnStart checks.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            try
            {
                this._popup = await this._controlFactory.CreateAndInitializeAsync<Slot332ChangeBetPopup>(this._stageHolder.CurrentStage.StageCancellationToken, new object[0]);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Completes with Unit.Nothing once the awaited ShowModalPopupV3Async call returns.
        /// </summary>
        protected override async void OnStart()
        {
            if (this._popup == null)
                return;
            await this._stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(this._popup, this._stageHolder.CurrentStage.StageCancellationToken, null);
            this.Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null-conditional because a cancelled creation leaves no popup to dispose.
            this._popup?.Dispose();
        }
    }

    [SceneResource("game332/slot/popups/change_bet/scene.object", (AsyncStates)1)]
    public class Slot332ChangeBetPopup : PopupV3Layout<Unit>
    {
        public Slot332ChangeBetPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }

    public class Slot332WildMeterBetChangeComponent : ListenerSlotComponent, IListener<BetChanged>
    {
        private readonly IStageHolder _stageHolder;

        private readonly GameFeatureManager _featureManager;

        private readonly Slot332HighlightWildMeterController _highlightWildMeterController;

        private readonly Slot332WildDataProvider _dataProvider;

        private readonly IMachineOpenPopupManager _openPopupManager;

        private readonly Slot332WildProgressionController _progressionController;

        private readonly ISpinStopFooter _spinStopFooter;

        /// <summary>
        /// TotalFeatureValue as of the last completed handling; the data provider is asked about
        /// this value to decide whether the popup is shown.
        /// </summary>
        private long _previousBetIdValue;

        /// <summary>
        /// One slot, so only one handling runs at a time: Handle is async void, and a new
        /// BetChanged can arrive while an earlier one is still awaiting the popup.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

        public Slot332WildMeterBetChangeComponent(IStageHolder stageHolder, GameFeatureManager featureManager, Slot332HighlightWildMeterController highlightWildMeterController, Slot332WildDataProvider dataProvider, IMachineOpenPopupManager openPopupManager, Slot332WildProgressionController progressionController, ISpinStopFooter spinStopFooter)
        {
            this._stageHolder = stageHolder;
            this._featureManager = featureManager;
            this._highlightWildMeterController = highlightWildMeterController;
            this._dataProvider = dataProvider;
            this._openPopupManager = openPopupManager;
            this._progressionController = progressionController;
            this._spinStopFooter = spinStopFooter;
        }

        public override Task InitializeAsync(CancellationToken token)
        {
            base.Initialize();
            // Seeds the baseline, so the first BetChanged does anything only if the value has
            // moved since initialization.
            this._previousBetIdValue = this._featureManager.TotalFeatureValue;
            return Task.CompletedTask;
        }

        public async void Handle(BetChanged message)
        {
            // Ignores messages that leave TotalFeatureValue unchanged; with a stored 3 and a
            // current 3, nothing runs, not even the footer change.
            if (this._previousBetIdValue != this._featureManager.TotalFeatureValue)
            {
                // Lets the finally block release the semaphore only after WaitAsync succeeded; a
                // cancelled wait must not release a slot it never took.
                bool acquired = false;
                try
                {
                    this._spinStopFooter.ToBusySpin();
                    CancellationToken token = this._stageHolder.CurrentStage.StageCancellationToken;
                    await this._semaphoreSlim.WaitAsync(token);
                    acquired = true;
                    // Checks the previous value, so the popup concerns progress tied to the bet
                    // being left, and the meters update only after the popup call returns.
                    if (this._dataProvider.IsProgressByBetExist(this._previousBetIdValue))
                    {
                        await this._openPopupManager.OpenPopupAsync<Slot332BetChangePopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.ShowPopupExclusive, true, BlockingActionSource.SlotIcons);
                    }
                    this._progressionController.UpdateProgression(message.TotalBet);
                    this._highlightWildMeterController.HighlightIfNeed(message.TotalBet);
                    // Stored only after every step succeeds; on cancellation the old value stays,
                    // so the next BetChanged is compared against it again.
                    this._previousBetIdValue = this._featureManager.TotalFeatureValue;
                }
                catch (OperationCanceledException)
                {
                }
                finally
                {
                    if (acquired)
                        this._semaphoreSlim.Release();
                    // Runs on success and on cancellation alike, moving the spin button from busy
                    // back to idle.
                    this._spinStopFooter.ToIdleSpin();
                }
            }
        }
    }
}
