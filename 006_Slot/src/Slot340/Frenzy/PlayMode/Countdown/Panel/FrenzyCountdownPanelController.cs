/*
 * Mirrors the countdown timer in the slot scene. The constructor subscribes to the five timer
 * events of FrenzyCountdownController, and each handler turns its event into scene changes.
 * Remaining time is written through the formatter into the text node. The created, alert and
 * expired moments post configured state names to the holder node, while start, alert and expiry
 * post fixed names to the ticking sound node. Nodes are found lazily by the ids in
 * IFrenzyCountdownConfig, so the scenes only need to exist by the first timer event, and each
 * lookup runs once and is reused afterwards, even when it returned null.
 */
using System;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Config;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Controller;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Formatter;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Panel;

public class FrenzyCountdownPanelController
{
    /// <summary>
    /// These are event names posted to the ticking sound node: normal ticking from the start,
    /// faster ticking on the alert, and the closing sound on expiry.
    /// </summary>
    private const string StandardTickingTimer = "timer";
    private const string FastTickingTimer = "fast";
    private const string EndTickingTimer = "end";
    
    private readonly IFrenzyCountdownFormatter _frenzyCountdownFormatter;
    private readonly IFrenzyCountdownConfig _frenzyCountdownConfig;

    private readonly Lazy<ControlNode?> _timerNode;
    private readonly Lazy<AbstractTextRendererNode?> _timerText;
    private readonly Lazy<ControlNode?> _tickerSound;

    public FrenzyCountdownPanelController(
        IFrenzyCountdownFormatter frenzyCountdownFormatter,
        IFrenzyCountdownConfig frenzyCountdownConfig,
        FrenzyCountdownController countdownController,
        ISlotSceneProvider slotSceneProvider)
    {
        _frenzyCountdownFormatter = frenzyCountdownFormatter;
        _frenzyCountdownConfig = frenzyCountdownConfig;

        countdownController.OnTimerCreated += TimerCreated;
        countdownController.OnTimerStarted += TimerStarted;
        countdownController.OnTimerUpdated += TimerUpdated;
        countdownController.OnTimerAlerted += TimerAlerted;
        countdownController.OnTimerExpired += TimerExpired;

        _timerNode = new Lazy<ControlNode?>(() =>
            slotSceneProvider.SlotScene.FindById<ControlNode>(frenzyCountdownConfig.CountdownHolderNodeId));

        _timerText = new Lazy<AbstractTextRendererNode?>(() =>
            slotSceneProvider.SlotScene.FindById<AbstractTextRendererNode>(
                frenzyCountdownConfig.CountdownTextNodeId));

        _tickerSound = new Lazy<ControlNode?>(() =>
            slotSceneProvider.SoundScene.FindById<ControlNode>(frenzyCountdownConfig.CountdownTickingSoundNodeId));
    }

    /// <summary>
    /// Shows the initial time first, then moves the holder node to the configured default state. A
    /// missing holder node is skipped.
    /// </summary>
    private void TimerCreated(TimeSpan timeSpan)
    {
        TimerUpdated(timeSpan);

        var timerNode = _timerNode.Value;
        timerNode?.PostStateMachineEvent(_frenzyCountdownConfig.CountdownDefaultState);
    }
    
    /// <summary>
    /// Refreshes the text with the starting time and then begins standard ticking.
    /// </summary>
    private void TimerStarted(TimeSpan timeSpan)
    {
        TimerUpdated(timeSpan);
        _tickerSound.Value.PostStateMachineEvent(StandardTickingTimer);
    }

    /// <summary>
    /// Does nothing when the text node was not found. Otherwise it replaces the whole text with the
    /// formatter's output for the given time.
    /// </summary>
    private void TimerUpdated(TimeSpan timeSpan)
    {
        if (_timerText.Value == null)
        {
            return;
        }

        _timerText.Value.TextRenderer.Text = _frenzyCountdownFormatter.GetFormattedDuration(timeSpan);
    }

    /// <summary>
    /// The alert switches the holder node to the configured alert state and speeds up the ticking
    /// sound.
    /// </summary>
    private void TimerAlerted()
    {
        var name = _frenzyCountdownConfig.CountdownAlertState;
        _timerNode.Value?.PostStateMachineEvent(name);
        _tickerSound.Value.PostStateMachineEvent(FastTickingTimer);
    }

    /// <summary>
    /// Expiry posts the configured expired state to the holder node and plays the end sound.
    /// </summary>
    private void TimerExpired()
    {
        var name = _frenzyCountdownConfig.CountdownExpiredState;
        _timerNode.Value?.PostStateMachineEvent(name);
        _tickerSound.Value.PostStateMachineEvent(EndTickingTimer);
    }
}
