/*
 * Shows a gift slot's countdown. SetTimer writes the time as hours, minutes and seconds and
 * switches the timer states node to its timer state, and TimerStates_Empty switches it to the
 * empty state. Both fields are declared non-null with null! and only get values in
 * InitializeComponents, so every method needs that to have run.
 */
#nullable enable

using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts;

// The time left of a gift slot, shown under the slot in the toaster's scroll; empty when there is no timer.
[NotUniquePerMoment(3)]
[SceneResource("HatchingGifts/Toaster/scrollTimer.object")]
public class HatchingGiftsToasterScrollTimerUiControl : UiControl
{
    public static class States
    {
        public const string Empty = "empty";
        public const string Timer = "timer";
    }

    // ReSharper disable InconsistentNaming
    protected ControlNode _timerStates = null!;
    protected BitmapTextNode _timerText = null!;
    // ReSharper restore InconsistentNaming

    public HatchingGiftsToasterScrollTimerUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    public void SetTimer(TimeSpan timeLeft)
    {
        // Hours come from TotalHours cut to an int, so they can pass 24: 1 day, 2 h, 5 min and 7 s
        // shows as 26:05:07. Minutes and seconds are the components, padded to two digits.
        _timerText.TextRenderer.Text = $"{(int)timeLeft.TotalHours:00}:{timeLeft.Minutes:00}:{timeLeft.Seconds:00}";
        // The text is written before the state switches, so the timer state appears with the new
        // value already in place.
        TimerStates_Timer();
    }

    public void TimerStates_Empty() =>
        _timerStates.StateMachine.SendEvent(States.Empty);

    public void TimerStates_Timer() =>
        _timerStates.StateMachine.SendEvent(States.Timer);

    protected override void InitializeComponents()
    {
        _timerStates = _sceneObject.FindById<ControlNode>("timerStates");
        _timerText = _timerStates.FindById<BitmapTextNode>("timerText");
        base.InitializeComponents();
    }
}
