/*
 * A scene control for one scatter icon. It shows a value text and switches animation states by
 * posting named events to its node's state machine. Each Play method builds an interval action
 * that posts its event only when the action is run. Calling the method alone changes nothing.
 * InitializeComponents must run before SetPrice or any returned action is used, because it looks
 * up the node and the "coin_txt" text.
 */
namespace TelmeRia.Slot.Slot.Slot361.Landing;

using Monosyne.Ext;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;

[DynamicSlotResource("slot/scatter_loop/scatter.object")]
[NotUniquePerMoment(20)]
public class Slot361ScatterUiControl : UiControl
{
    private ControlNode _node;
    /// <summary>
    /// Set by callers. This control never reads it.
    /// </summary>
    public int IconId { get; set; }

    private BitmapTextNode _priceTextNode;
    /// <summary>
    /// Set by callers. This control never reads it.
    /// </summary>
    public int EnginePosition { get; set; }

    private const string ValueTextId = "coin_txt";

    public Slot361ScatterUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        // If the scene object is not a ControlNode, _node stays null and later calls on it throw.
        _node = _sceneObject as ControlNode;
        _priceTextNode = _node.FindById<BitmapTextNode>(ValueTextId);
    }

    public Monosyne.Actions.Interval.AbstractIntervalAction PlayIdleAnim()
    {
        return new Monosyne.Actions.FuncIntervalAction(() =>
        {
            _node.PostStateMachineEvent("loop");
        });
    }

    public Monosyne.Actions.Interval.AbstractIntervalAction PlayUnlockedIdleAnim()
    {
        return new Monosyne.Actions.FuncIntervalAction(() =>
        {
            _node.PostStateMachineEvent("loop_unlocked");
        });
    }

    public virtual void SetPrice(long price)
    {
        // Shows the price in the shortened slot number format rather than as the full digits.
        _priceTextNode.TextRenderer.Text = price.ToShortenedStringDefaultSlotValues();
    }

    public Monosyne.Actions.Interval.AbstractIntervalAction PlayUnlockAnim()
    {
        return new Monosyne.Actions.FuncIntervalAction(() =>
        {
            _node.PostStateMachineEvent("unlock");
        });
    }

    public Monosyne.Actions.Interval.AbstractIntervalAction PlayWinAnim()
    {
        // A series holding a single action, so it behaves like posting "anim" once.
        return new Monosyne.Actions.SeriesAction(
            new Monosyne.Actions.FuncIntervalAction(() =>
            {
                _node.PostStateMachineEvent("anim");
            })
        );
    }

    public Monosyne.Actions.Interval.AbstractIntervalAction PlayLandingAnim()
    {
        return new Monosyne.Actions.FuncIntervalAction(() =>
        {
            // The landing animation posts the "anticipation" state.
            _node.PostStateMachineEvent("anticipation");
        });
    }
}
