/*
 * Keeps the info panel, the free-spin counter and the wager text in step with the game. Entering
 * InitGame sets the panel state and the wager. Entering MakeRequest only refreshes the wager.
 * Aggregator messages switch the panel on respin start, free-spin end and count updates, and
 * FreeSpinsModeUpdated switches the wager node to the announced mode. Initialize must run before
 * these handlers fire, because they use the scene nodes it looks up.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;
using ControlNodeExt = Monosyne.Ext.ControlNodeExtensions;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;


namespace TelmeRia.Slot.Slot.Slot205
{
    internal class Slot205InfoPanelComponent : SlotComponent, IListener<Slot205Events.FreeSpinsModeUpdated>,
        IListener<End>,
        IListener<RespinEvents.Start>, IListener<UpdateCount>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot205InfoPanelComponent(IEventAggregator eventAggregator,
            IGameStateMachine<SpinResponse> stateMachine)
        {
            _eventAggregator = eventAggregator;
            _stateMachine = stateMachine;
        }

        /// <summary>
        /// Looked up by id in Initialize. Only _freeSpinsCounter is null-checked before use.
        /// </summary>
        private ControlNode _infoPanel;
        private BitmapTextNode _freeSpinsCounter;
        private IReadOnlyList<BitmapTextNode> _wagerText;
        private ControlNode _wager;

        private const string InfoPanelName = "info_panel";
        private const string FreeSpinsCounterId = "fs_counter";
        private const string DefaultModeStateId = "info_0";
        private const string FreeSpinsStateId = "free_spins";
        private const string LastSpinStateId = "last_spin";
        private const string WagerTextName = "wager_text";
        private const string WagerObjectName = "wager";

        public override void Initialize()
        {
            base.Initialize();
            _infoPanel = MachineEnvironment.SlotScene.FindById<ControlNode>(InfoPanelName);
            _freeSpinsCounter = MachineEnvironment.SlotScene.FindById<BitmapTextNode>(FreeSpinsCounterId);
            _wager = MachineEnvironment.SlotScene.FindById<ControlNode>(WagerObjectName);
            _wagerText = MachineEnvironment.SlotScene.FindAllById<BitmapTextNode>(WagerTextName);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            _stateMachine.GetInitGame().ParamedEntered += OnInitGame;
            _stateMachine.GetMakeRequest().ParamedEntered += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().ParamedEntered -= OnInitGame;
            _stateMachine.GetMakeRequest().ParamedEntered -= OnMakeRequest;
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        private void OnInitGame(SpinResponse current, SpinResponse previous)
        {
            // The free-spin count comes from the entered response, but the respin flag is read
            // from CurrentResponse.
            var panelMode = GetPanelMode(current.FreeSpins.Count, CurrentResponse.ReSpinCount > 0);
            SetPanelMode(panelMode, current.FreeSpins.Count);
            UpdateWagerValue(current);
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            UpdateWagerValue(current);
        }

        private void SetPanelMode(string state, int freespinsCount = 0)
        {
            if (_freeSpinsCounter != null)
            {
                // The counter text is written even in default mode, where it becomes 0.
                _freeSpinsCounter.TextRenderer.Text = freespinsCount.ToString();
            }

            _infoPanel.PostStateMachineEvent(state);
        }

        private void UpdateWagerValue(SpinResponse response)
        {
            if (response == null)
            {
                return;
            }

            var denom = response.GetAverageBet();
            // Uses the average bet when it is positive and otherwise Bet.Value, then multiplies by
            // the line count. For example, an average of 0, a bet of 2 and 20 lines show 40 in
            // shortened form.
            var wage = (denom > 0 ? denom : response.Bet.Value) * response.LinesCount;
            _wagerText.ForEach(x => x.TextRenderer.Text = wage.ToShortenedStringEx());
        }

        private string GetPanelMode(int freeSpinsCount, bool isReSpinMode)
        {
            // The non-short-circuit | evaluates both operands. No free spins or respin mode gives
            // info_0, exactly 1 remaining gives last_spin, and any other count, such as 3, gives
            // free_spins.
            return freeSpinsCount == 0 | isReSpinMode
                ? DefaultModeStateId
                : freeSpinsCount == 1
                    ? LastSpinStateId
                    : FreeSpinsStateId;
        }

        public void Handle(RespinEvents.Start message)
        {
            // A respin start forces the default panel and resets the counter text to 0; End below
            // does the same.
            SetPanelMode(DefaultModeStateId);
        }

        public void Handle(End message)
        {
            SetPanelMode(DefaultModeStateId);
        }

        public void Handle(UpdateCount message)
        {
            var panelMode = GetPanelMode(message.CurrentFreeSpins, CurrentResponse.ReSpinCount > 0);
            SetPanelMode(panelMode, message.CurrentFreeSpins);
        }

        public void Handle(Slot205Events.FreeSpinsModeUpdated message)
        {
            // Mode is the scatter selector's "super", "ultra" or "final". When the feature is
            // inactive the wager node goes to "default" instead.
            _wager.PostStateMachineEvent(message.IsActive ? message.Mode : "default");
        }
    }
}
