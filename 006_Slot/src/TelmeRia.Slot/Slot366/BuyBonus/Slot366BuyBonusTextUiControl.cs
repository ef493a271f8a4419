/*
 * Wraps the buy bonus text scene object and sends colour events to its text_color node's state
 * machine: default, dim or dim_static. InitializeComponents must find that node before any of
 * these calls.
 */
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot366.BuyBonus
{
    [SceneResource("game366/slot/buy_bonus/text.object")]
    public class Slot366BuyBonusTextUiControl : UiControl
    {
        protected ControlNode _text_color;

        public Slot366BuyBonusTextUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public static class States
        {
            /// <summary>
            /// These constants match the literal event names used below.
            /// </summary>
            public const string Default = "default";
            public const string Dim = "dim";
            public const string DimStatic = "dim_static";
        }

        public void TextColor_Default()
        {
            _text_color.StateMachine.SendEvent("default");
        }

        public void TextColor_Dim()
        {
            _text_color.StateMachine.SendEvent("dim");
        }

        public void TextColor_DimStatic()
        {
            _text_color.StateMachine.SendEvent("dim_static");
        }

        protected override void InitializeComponents()
        {
            // This node id must exist in the scene file named on the class.
            _text_color = _sceneObject.FindById<ControlNode>("text_color");
            
            base.InitializeComponents();
        }
    }
}
