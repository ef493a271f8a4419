using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot205.Bugs.Animations;

/// <summary>The bug of slot 205 that lands on a reel with a win multiplier: shown with its multiplier (x2 ... x200).</summary>
[SlotResource("slot/animations/bug_multiplier/scene.object")]
public class Slot205MultiplierAnimationControl : UiControl
{
    private const string MultiplierStatePattern = "x{0}";
    private const string HiddenState = "off";

    public Slot205MultiplierAnimationControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    public AbstractIntervalAction Show(int multiplier) =>
        new SequenceInterval(new FuncIntervalAction(() => Visible = true, true),
            PostStateMachineEventAndWait(string.Format(MultiplierStatePattern, multiplier)));

    public void Hide()
    {
        Visible = false;
        PostStateMachineEvent(HiddenState);
    }
}
