/*
 * Drives a smaller eligibility popup with two pool buttons and a no-jackpot button on the same
 * base class. InitializeComponents resolves the nodes, and OnInitialize wires the clicks to
 * BetChosen and registers one EligibleItem per pool. The "Mega" button reports
 * JackpotPoolName.Major and the "Major" button reports JackpotPoolName.Minor, so node names and
 * pool names differ here. No icon is loaded, and the trigger methods forward one States event each
 * to a node's state machine.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Jackpot;
using ZALVETIA.Common.UserInterface.Jackpot;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    /// <summary>
    /// The scene resource must contain every id looked up in InitializeComponents.
    /// </summary>
    [SceneResource("SharedRoomJackpot/Xmas3/sceneEligibilityPopup.object")]
    public class Xmas3JackpotEligibilityScreen : JackpotEligibilityScreenBase
    {
        public Xmas3JackpotEligibilityScreen(Monosyne.Scene.V3.ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Clicking Mega reports Major and clicking Major reports Minor. The pool name, not the
            // node name, is what BetChosen and _eligibleItems use.
            _btnMega.Clicked += () => BetChosen(JackpotPoolName.Major);
            _btnMajor.Clicked += () => BetChosen(JackpotPoolName.Minor);
            _btnNoJackpot.Clicked += () => BetChosen(JackpotPoolName.None);

            // The items follow the same mapping: the Major pool gets the Mega nodes and the Minor
            // pool gets the Major nodes. The no-jackpot item again has null pool and tooltip
            // nodes.
            _eligibleItems.Add(JackpotPoolName.Major, new EligibleItem(BtnMega_Up2, _mega, _coinsMega, _tooltipMega));
            _eligibleItems.Add(JackpotPoolName.Minor, new EligibleItem(BtnMajor_Up2, _major, _coinsMajor, _tooltipMajor));
            _eligibleItems.Add(JackpotPoolName.None, new EligibleItem(() => { }, _noJackpot, null, null));
        }

        /// <summary>
        /// The popup has no icon, so this completes at once without touching any node.
        /// </summary>
        protected override Task SetIconAsync()
        {
            return Task.CompletedTask;
        }

        #region Triggers
        public void BtnMajor_Up()
        {
            _btnMajor.StateMachine.SendEvent(States.Up);
        }

        public void BtnMajor_Up2()
        {
            _btnMajor.StateMachine.SendEvent(States.Up2);
        }

        public void BtnMega_Up()
        {
            _btnMega.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The Up2 triggers are stored as each pool's ButtonStateAction.
        /// </summary>
        public void BtnMega_Up2()
        {
            _btnMega.StateMachine.SendEvent(States.Up2);
        }

        public void BtnNoJackpot_Up()
        {
            _btnNoJackpot.StateMachine.SendEvent(States.Up);
        }

        public void TooltipMega_Init()
        {
            _tooltipMega.StateMachine.SendEvent(States.Init);
        }

        public void TooltipMega_TooltipShow()
        {
            _tooltipMega.StateMachine.SendEvent(States.TooltipShow);
        }

        public void TooltipMega_TooltipHide()
        {
            _tooltipMega.StateMachine.SendEvent(States.TooltipHide);
        }

        public void TooltipMajor_Init()
        {
            _tooltipMajor.StateMachine.SendEvent(States.Init);
        }

        public void TooltipMajor_TooltipShow()
        {
            _tooltipMajor.StateMachine.SendEvent(States.TooltipShow);
        }

        public void TooltipMajor_TooltipHide()
        {
            _tooltipMajor.StateMachine.SendEvent(States.TooltipHide);
        }
        #endregion

        #region InitializeComponents
        /// <summary>
        /// Buttons and tooltips are resolved before the labels and tooltip texts searched inside
        /// them. The base call runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _coinsMega = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("CoinsMega");
            _coinsMajor = _sceneObject.FindById<Monosyne.Scene.V3.BitmapTextNode>("CoinsMajor");
            _btnMajor = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnMajor");
            _btnMega = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnMega");
            _btnNoJackpot = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnNoJackpot");
            _tooltipMega = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("TooltipMega");
            _tooltipMajor = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("TooltipMajor");
            _major = _btnMajor.FindById<Monosyne.Scene.V3.BitmapTextNode>("Major");
            _mega = _btnMega.FindById<Monosyne.Scene.V3.BitmapTextNode>("Mega");
            _noJackpot = _btnNoJackpot.FindById<Monosyne.Scene.V3.BitmapTextNode>("NoJackpot");
            // The tooltip texts here are multiline text nodes.
            _tooltipMegaTxtInfo = _tooltipMega.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("TxtInfo");
            _tooltipMajorTxtInfo = _tooltipMajor.FindById<Monosyne.Scene.V3.MultilineBitmapTextNode>("TxtInfo");
            base.InitializeComponents();
        }
        #endregion

        #region Fsm state and event constants
        /// <summary>
        /// These values must match the event names in this scene's state machines.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Up2 = "up_2";
            public const string Init = "init";
            public const string TooltipShow = "tooltip_show";
            public const string TooltipHide = "tooltip_hide";
        }
        #endregion

        protected Monosyne.Scene.V3.BitmapTextNode _coinsMega;
        protected Monosyne.Scene.V3.BitmapTextNode _coinsMajor;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnMajor;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnMega;
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnNoJackpot;
        protected Monosyne.Scene.V3.ControlNode _tooltipMega;
        protected Monosyne.Scene.V3.ControlNode _tooltipMajor;
        protected Monosyne.Scene.V3.BitmapTextNode _major;
        protected Monosyne.Scene.V3.BitmapTextNode _mega;
        protected Monosyne.Scene.V3.BitmapTextNode _noJackpot;
        protected Monosyne.Scene.V3.MultilineBitmapTextNode _tooltipMegaTxtInfo;
        protected Monosyne.Scene.V3.MultilineBitmapTextNode _tooltipMajorTxtInfo;
    }
}
