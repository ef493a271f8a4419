using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CoinDozer
{
    /// <summary>
    /// A coin on the coin dozer's board, known by the id the server gives it; its drop animation is hidden and
    /// reset when it is put on the board.
    /// </summary>
    [SceneResource("CoinDozer/CoinDozer/coin.object", AsyncStates.NotRequired)]
    public class CoinDozerCoinUiControl : UiControl
    {
        public static class States
        {
            public const string AnimHide = "animHide";
            public const string Default = "default";
        }

        protected ControlNode _dropAnim;

        public CoinDozerCoinUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public string CoinId { get; set; }

        public void DropAnim_AnimHide()
        {
            _dropAnim.StateMachine.SendEvent(States.AnimHide);
        }

        public void DropAnim_Default()
        {
            _dropAnim.StateMachine.SendEvent(States.Default);
        }

        protected override void InitializeComponents()
        {
            _dropAnim = _sceneObject.FindById<ControlNode>("dropAnim");
            base.InitializeComponents();
        }
    }
}
