using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot205.Bugs.Animations.Jackpot;

/// <summary>
/// The bug of slot 205 that lands on a reel with a jackpot: shown in its colour (the colour names the multiplier, see
/// Slot205Constants.BugColors), on the jackpot line with the jackpot animation, elsewhere with its plain one.
/// </summary>
[SlotResource("slot/animations/bug_jackpot/scene.object")]
public class Slot205JackpotAnimationControl : UiControl
{
    private const string DefaultStatePattern = "{0}";
    private const string JackpotStatePattern = "{0}_jackpot";
    private const string HiddenState = "off";

    public Slot205JackpotAnimationControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    public AbstractIntervalAction ShowDefault(string color) => Show(string.Format(DefaultStatePattern, color));

    public AbstractIntervalAction ShowJackpot(string color) => Show(string.Format(JackpotStatePattern, color));

    public void Hide()
    {
        Visible = false;
        PostStateMachineEvent(HiddenState);
    }

    private AbstractIntervalAction Show(string state) =>
        new SequenceInterval(new FuncIntervalAction(() => Visible = true, true), PostStateMachineEventAndWait(state));
}
