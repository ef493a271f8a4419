/*
 * Writes debug text to a scene text node. The text is refreshed on a cyclical timer and whenever a
 * watched node's state machine posts an event. It shows the game state machine's active state and
 * status, the watched node's first active state, and each reel engine's active flag. A DebugEvent
 * resets the timer and replaces the text with its own message until the next refresh. Settings
 * fall back to SlotDebugSettings defaults when null is passed, and Dispose stops the timer and
 * detaches the event handler.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Monosyne.Ext;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot235
{
    class SlotDebugComponent : ListenerSlotComponent, IListener<DebugEvent>
    {
        private readonly SlotDebugSettings _settings;
        private readonly IMultiReelEngine _reelEngines;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IFramePulse _pulse;

        private AbstractTextRendererNode _text;
        private GameTimer _timer;
        private BaseState _gsm;
        private string _state;

        public SlotDebugComponent(ISlotSceneProvider sceneProvider,IMultiReelEngine reelEngines, IGameStateMachine<SpinResponse> stm, IFramePulse pulse, SlotDebugSettings settings)
        {
            _sceneProvider = sceneProvider;
            _reelEngines = reelEngines;
            _pulse = pulse;
            _stm = stm;
            _settings = settings ?? new SlotDebugSettings();
        }

        public override void Initialize()
        {
            base.Initialize();
            _text = _sceneProvider.SlotScene.FindById<AbstractTextRendererNode>(_settings.DebugId);
            _text.DrawOrder = 999;
            CreateTimer();
            _gsm = _sceneProvider.SlotScene.FindById<ControlNode>(_settings.NodeId).StateMachine;
            _gsm.EventPosted += OnEventPosted;
        }

        private void OnEventPosted(Monosyne.Events.Event obj)
        {
            _state = ((Monosyne.Events.ParamEvent<string>)obj).Param;
            // Refreshes the text immediately instead of waiting for the timer.
            ShowDebugInfo();
        }

        private void CreateTimer()
        {
            // The timer repeats every RefreshDelay, 100 by default, driven by the frame pulse.
            _timer = new GameTimer((float)_settings.RefreshDelay, _pulse, GameTimer.TimerMode.Cyclical);
            _timer.Elapsed += ShowDebugInfo;
        }

        private void ShowDebugInfo()
        {
            // With no state machine or no active state, the text shows N/A and an empty status.
            var gameState = _stm?.GetActiveState()?.Id ?? "N/A";
            var gameStateStatus = _stm?.GetActiveState()?.Status.ToString() ?? string.Empty;
            var engines = _reelEngines.ReelEngines;

            var engineState = string.Empty;
            for (var i = 0; i < engines.Count; i++)
            {
                // With two engines this builds "0: True, 1: False, " and keeps the trailing
                // separator.
                engineState += $"{i}: {engines[i].Active}, ";
            }

            // Only the first active state of the watched node is reported.
            var state = _gsm.GetActiveStates()[0].Id;

            if (_text != null)
                _text.TextRenderer.Text =
                    $"State Machine: {gameState} ({gameStateStatus})"
                    + $"{Environment.NewLine}Background state: {state}"
                    + $"{Environment.NewLine}Engines: {engineState}";
        }

        public void Handle(DebugEvent message)
        {
            // The timer is reset so the message is not overwritten before the next refresh
            // interval.
            _timer?.Reset();

            if (_text != null)
                _text.TextRenderer.Text = message.Text;
        }

        public override void Dispose()
        {
            _timer?.Stop();
            if (_gsm != null)
                _gsm.EventPosted -= OnEventPosted;
            base.Dispose();
        }
    }

    /// <summary>
    /// Defaults used when no settings are passed: text node debug, refresh delay 100, watched node
    /// slot_1.
    /// </summary>
    class SlotDebugSettings
    {
        public string DebugId { get; } = "debug";
        public int RefreshDelay { get; } = 100;
        public string NodeId { get; } = "slot_1";
    }

    /// <summary>
    /// Carries a message that replaces the debug text until the next timed or event-driven refresh.
    /// </summary>
    class DebugEvent
    {
        public string Text { get; }

        public DebugEvent(string text)
        {
            Text = text;
        }
    }
}
