/*
 * Wraps the bonus text scene and exposes its text colour node's state machine through three
 * events. InitializeComponents must bind the text_color node before any TextColor_ method is
 * called.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus;

[SceneResource("game376/slot/play_bonus/text.object")]
public class Slot376BuyBonusTextUiControl : UiControl
{
    protected ControlNode _text_color;

    public Slot376BuyBonusTextUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    public void TextColor_Default() => _text_color.StateMachine.SendEvent("default");

    public void TextColor_Dim() => _text_color.StateMachine.SendEvent("dim");

    public void TextColor_DimStatic() => _text_color.StateMachine.SendEvent("dim_static");

    protected override void InitializeComponents()
    {
        // The node is looked up by id directly under the scene object.
        _text_color = _sceneObject.FindById<ControlNode>("text_color");
        base.InitializeComponents();
    }

    /// <summary>
    /// Holds event names that match the literals sent by the TextColor_ methods, so a renamed state
    /// must change in both places.
    /// </summary>
    public static class States
    {
        public const string Default = "default";
        public const string Dim = "dim";
        public const string DimStatic = "dim_static";
    }
}
