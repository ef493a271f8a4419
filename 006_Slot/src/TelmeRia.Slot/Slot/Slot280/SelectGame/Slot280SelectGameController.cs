/*
 * Drives the select-game button and popup in the base game. The popup opens when the button is
 * clicked, or when the init-game state exits while the IsFirstTimeOpened condition holds. While it
 * is open the footer shows busy and a reels touch event is sent; if the chosen mode differs from
 * the current one, the slot switcher activates it and GameModeChanged is sent, then the popup
 * hides and the footer returns to idle. The button's enabled state goes through _enableAction:
 * Hold on leaving Idle or on auto-spin start, Release on entering Idle or on auto-spin end.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.NoWinLineTooltips;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.Events;
using TelmeRia.Slot.Slot.Slot280.SelectGame.Popup;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Slot.Slot280.SelectGame
{
    internal class Slot280SelectGameController : IDisposable,
        IListener<AutoSpinEvents.Start>,
        IListener<AutoSpinEvents.End>
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Slot280BaseGameModeHolder _baseGameModeHolder;
        private readonly ISlot280SlotSwitcherController _slotSwitcher;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _stm;
        /// <summary>
        /// Hold and Release calls on this action drive the disable and enable callbacks given to
        /// it.
        /// </summary>
        private readonly HoldAction _enableAction;
        private readonly ICondition _firstTimeSlotOpening;

        /// <summary>
        /// Both lookups are deferred until first use, when the slot scene is expected to exist.
        /// </summary>
        private readonly Lazy<ContainerNode> _popupHolder;
        private readonly Lazy<ButtonNode> _selectGameButton;

        private Slot280SelectGamePopup _popup;

        public Slot280SelectGameController(
            IStageHolder stageHolder,
            ISpinStopFooter footer,
            ISlotSceneProvider slotSceneProvider,
            ISlotUiControlFactory slotUiControlFactory,
            Slot280BaseGameModeHolder baseGameModeHolder,
            ISlot280SlotSwitcherController slotSwitcher,
            IEventAggregator eventAggregator,
            IGameStateMachine<SpinResponse> stm,
            IConditionProvider conditionProvider)
        {
            _stageHolder = stageHolder;
            _footer = footer;
            _slotSceneProvider = slotSceneProvider;
            _slotUiControlFactory = slotUiControlFactory;
            _baseGameModeHolder = baseGameModeHolder;
            _slotSwitcher = slotSwitcher;
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
            _stm = stm;
            
            _enableAction = new HoldAction(DisableSelectGameButton, EnableSelectGameButton);
            _popupHolder = new Lazy<ContainerNode>(() => _slotSceneProvider.SlotScene.FindById<ContainerNode>("select_popup_holder"));
            // Creating the button value also subscribes the click and Idle handlers, so those
            // hooks exist only once something first touches the button.
            _selectGameButton = new Lazy<ButtonNode>(GetButtonAndSubscribe);

            _firstTimeSlotOpening =
                conditionProvider.GetCondition<ICondition>("IsFirstTimeOpened");
            
            // Subscribed in the constructor, so the first-time check runs on every exit of the
            // init-game state.
            _stm.GetInitGame().Exited += OnSlotInit;
        }

        private ButtonNode GetButtonAndSubscribe()
        {
            var button = _slotSceneProvider.SlotScene.FindById<ButtonNode>("select_button");
            button.Clicked += OnSelectGameClicked;
            _stm.GetIdle().Exited += _enableAction.Hold;
            _stm.GetIdle().Entering += _enableAction.Release;
            return button;
        }

        private void EnableSelectGameButton()
        {
            _selectGameButton.Value.Disabled = false;
        }

        private void DisableSelectGameButton()
        {
            _selectGameButton.Value.Disabled = true;
        }

        public void SetSelectGameButtonVisible(bool isVisible)
        {
            _selectGameButton.Value.Hidden = !isVisible;
        }

        public void Handle(AutoSpinEvents.Start message)
        {
            _enableAction.Hold();
        }

        public void Handle(AutoSpinEvents.End message)
        {
            _enableAction.Release();
        }

        /// <summary>
        /// Only OperationCanceledException is caught further down; any other exception from the
        /// popup flow escapes this async void handler.
        /// </summary>
        private async void OnSlotInit()
        {
            if (_firstTimeSlotOpening.IsSatisfied())
                await OpenSelectGamePopupAsync();
        }
        
        private async void OnSelectGameClicked()
        {
            await OpenSelectGamePopupAsync();
        }
        
        private async Task OpenSelectGamePopupAsync()
        {
            try
            {
                // Using the current stage's token ties the popup flow to that stage; cancelling it
                // ends the flow through the catch below.
                var token = _stageHolder.CurrentStage.StageCancellationToken;

                await ShowSelectGamePopupAsync(token);
            }
            catch (OperationCanceledException) { }
        }

        private async Task ShowSelectGamePopupAsync(CancellationToken token)
        {
            // Checked before the footer and touch event are changed, so a cancelled stage leaves
            // them as they were.
            token.ThrowIfCancellationRequested();
            
            _footer.ToBusySpin();
            _eventAggregator.SendMessageAsync<ReelsEvents.Touch>();

            // The popup is created once and reused; the result is passed through
            // ThrowCanceledIfNull before it is added to the holder.
            if (_popup == null)
            {
                 _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot280SelectGamePopup>(token).WithCancellation(token);
                 _popup.ThrowCanceledIfNull();
                 _popupHolder.Value.AddChild(_popup);
            }
            
            _popup.SetMode(_baseGameModeHolder.CurrentMode);
            
            var selectedMode = await _popup.ShowAsync(token).WithCancellation(token);

            // Switching happens only on a real change, so choosing the active mode or pressing
            // back leaves the slot and listeners untouched.
            if (_baseGameModeHolder.CurrentMode != selectedMode)
            {
                _slotSwitcher.ActivateBaseGame(selectedMode, selectedMode);
                _eventAggregator.SendMessageAsync<Slot280Events.GameModeChanged>();
            }

            await _popup.HideAsync(token).WithCancellation(token);

            _footer.ToIdleSpin();
        }

        /// <summary>
        /// The click handler is removed only when the button was created, since reading Value would
        /// otherwise create it and search the scene.
        /// </summary>
        public void Dispose()
        {
            if (_selectGameButton.IsValueCreated)
                _selectGameButton.Value.Clicked -= OnSelectGameClicked;
            
            _stm.GetIdle().Exited -= _enableAction.Hold;
            _stm.GetIdle().Entering -= _enableAction.Release;
            _stm.GetInitGame().Exited -= OnSlotInit;
            _eventAggregator.RemoveListener(this);
        }
    }
}
