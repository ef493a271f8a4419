/*
 * Drives the jackpot top panel for this slot. Initialize wraps the main jackpot container in a
 * panel screen, and the other members use that screen, so Initialize must run before any of them.
 * On a JackpotWin message the component adds a JACKPOT_WIN feature to the current spin response
 * and then plays the panel's win animation for that jackpot id.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot277.Events;
using JackpotWinItemMessage = Slots.Common.API.Model.Machine.JackpotWin.JackpotWinItemMessage;
using JackpotItemMessage = Slots.Common.API.Model.Machine.Jackpot.JackpotItemMessage;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot277.Jackpot
{
    public class Slot277JackpotPanelStateComponent : SlotComponent,
        IListener<Slot277BonusEvents.JackpotWin>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly JackpotCommonPanelUiHolder _jackpotCommonPanelUiHolder;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        private Slot277JackpotPanelScreen _topPanelScreen;

        public Slot277JackpotPanelStateComponent(IEventAggregator eventAggregator,
            JackpotCommonPanelUiHolder jackpotCommonPanelUiHolder,
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _eventAggregator = eventAggregator;
            _jackpotCommonPanelUiHolder = jackpotCommonPanelUiHolder;
            _stateMachine = stateMachine;
            _spinResponseProvider = spinResponseProvider;
        }

        public override void Initialize()
        {
            base.Initialize();

            var jackpotContainer = _jackpotCommonPanelUiHolder.GetMainContainer();
            // The as cast passes null when the container is not a ControlNode.
            _topPanelScreen = new Slot277JackpotPanelScreen(jackpotContainer as Monosyne.Scene.V3.ControlNode);
        }

        /// <summary>
        /// The panel is set to "hide" on start and entry of free spins and to "show" on their end.
        /// </summary>
        private void OnStartFreeSpins(Monosyne.Events.Event e)
        {
            _topPanelScreen.SetState("hide");
        }

        private void OnEnteredFreeSpins()
        {
            _topPanelScreen.SetState("hide");
        }

        private void OnEndFreeSpins(Monosyne.Events.Event e)
        {
            _topPanelScreen.SetState("show");
        }

        private void OnEnteredEndFreeSpins()
        {
            _topPanelScreen.SetState("show");
        }

        public void Handle(Slot277BonusEvents.JackpotWin message)
        {
            // The current response's Features list is changed in place, so later readers of that
            // response see the jackpot win. A new entry is added for every message, even when the
            // jackpot id repeats.
            _spinResponseProvider.Current.Features.Add(new FeatureMessage()
            {
                TriggerType = "JACKPOT_WIN",
                TriggerId = message.JackpotId,
                Values = new System.Collections.Generic.List<object>()
                {
                    new JackpotWinItemMessage()
                    {
                        // The jackpot id appears both as TriggerId and inside the single
                        // JackpotWinItemMessage.
                        WinMessage = new JackpotItemMessage() { Id = message.JackpotId }
                    }
                }
            });

            // The win animation starts only after the feature has been added to the response.
            _topPanelScreen.PlayWinAnimation(message.JackpotId);
        }
    }
}
