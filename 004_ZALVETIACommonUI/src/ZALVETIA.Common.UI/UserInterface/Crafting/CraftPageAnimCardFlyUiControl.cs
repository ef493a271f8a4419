/*
 * Wraps a fly-card animation scene object. Its only awaitable entry is the Show event posted to
 * the root animation node. Separate commands pick how many quantity plates the quantity node
 * displays. Node references are resolved by id in InitializeComponents, which must run before any
 * command is sent.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("Crafting/CraftPage/animFlyCard.object")]
    public class CraftPageAnimCardFlyUiControl : UiControl
    {
        protected ControlNode        _animCardFly;
        protected ContainerNode      _animCardFlyanimCardFly;
        protected ControlNode         _quantityPlates;


        public CraftPageAnimCardFlyUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Returns the task from posting Show to the animCardFly node, so a caller can await that
        /// post. The other commands on this class send their events without waiting.
        /// </summary>
        internal Task PlayCraftBuyAndPrepAnimationAsync(CancellationToken disposeToken)
        {
            return _animCardFly.PostStateMachineEventAsync(States.Show, disposeToken);
        }

        /// <summary>
        /// The lookups are chained. The container with id "animCardFly" is searched for inside the
        /// control node with the same id, and quantityPlates is searched for inside that container.
        /// Each step therefore depends on the one before it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _animCardFly         = _sceneObject.FindById<ControlNode>("animCardFly");
            _animCardFlyanimCardFly         = _animCardFly.FindById<ContainerNode>("animCardFly");
            _quantityPlates         = _animCardFlyanimCardFly.FindById<ControlNode>("quantityPlates");

            base.InitializeComponents();
        }

        #region Send_Event_Commands

        public void AnimCardFly_Dis()
        {
            _animCardFly.StateMachine.SendEvent(States.Dis);
        }

        public void AnimCardFly_Show()
        {
            _animCardFly.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        /// The plate commands send one of four fixed counts, 3 to 6, to the quantity node. No other
        /// count can be requested through this class.
        /// </summary>
        public void QuantityPlates_5plates()
        {
            _quantityPlates.StateMachine.SendEvent(States.N5plates);
        }

        public void QuantityPlates_4plates()
        {
            _quantityPlates.StateMachine.SendEvent(States.N4plates);
        }

        public void QuantityPlates_3plates()
        {
            _quantityPlates.StateMachine.SendEvent(States.N3plates);
        }

        public void QuantityPlates_6plates()
        {
            _quantityPlates.StateMachine.SendEvent(States.N6plates);
        }



        #endregion

        public static class States
        {

            public const string Dis      = "dis";
            public const string Show      = "show";
            public const string N5plates      = "5plates";
            public const string N4plates     = "4plates";
            public const string N3plates     = "3plates";
            public const string N6plates         = "6plates";
        }
    }
}
