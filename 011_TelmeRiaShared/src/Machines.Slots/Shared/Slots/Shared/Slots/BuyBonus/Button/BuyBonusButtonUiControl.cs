/*
 * UI control for the play-bonus button scene. InitializeComponents finds the playBonusHolder node
 * and the playBonusButton inside it before running the base initialization. OnInitialize then
 * takes the first ButtonNode found under that button as the exposed Button. The remaining methods
 * send the hide, show and up events to the state machine of the holder or of the button.
 */
using System.Linq;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Shared.Slot.BuyBonus.Button
{
    [SceneResource("PlayBonus/playBonusButton/scene.object")]
    public class BuyBonusButtonUiControl : UiControl
    {
        public ButtonNode _button;

        protected ControlNode _playBonusHolder;
        protected ButtonNode _playBonusButton;

        public ButtonNode Button => _button;

        public BuyBonusButtonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // OnInitialize needs _playBonusButton already set by InitializeComponents. First
            // throws if the search finds no ButtonNode.
            _button = _playBonusButton.FindByType<ButtonNode>()
                .First();
        }

        public void PlayBonusHolder_Hide()
        {
            _playBonusHolder.StateMachine.SendEvent(States.Hide);
        }

        public void PlayBonusHolder_Show()
        {
            _playBonusHolder.StateMachine.SendEvent(States.Show);
        }

        public void PlayBonusButton_Up()
        {
            _playBonusButton.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _playBonusHolder = _sceneObject.FindById<ControlNode>("playBonusHolder");
            _playBonusButton = _playBonusHolder.FindById<ButtonNode>("playBonusButton");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Up = "up";
        }
    }
}
