/*
 * Builds a promotion wheel tile with a title text and an image slot. InitializeComponents resolves
 * two state-driven controls: the outer size control, and an icon placeholder inside
 * "ContainerSize". It also resolves a "holder" container inside the placeholder, which is exposed
 * as ImagePlaceholder for a caller to fill. PostInitialize sets the title, and
 * IconPlaceholder_Default or IconPlaceholder_NewIcon switch the placeholder's state separately
 * from the big or small size state.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [SceneResource("Popups/General/promotionWheel.object")]
    public class PurchasePromotionWheelBenefit : UiControl, IPurchaseBenefit
    {
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
            /// <summary>
            /// These events go to the icon placeholder's state machine; the two above go to the
            /// size control.
            /// </summary>
            public const string Default = "default";
            public const string NewIcon = "new_icon";
        }

        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected ControlNode _icon_placeholder;
        protected BitmapTextNode _winnersWheel;
        protected ContainerNode _titleTxt;
        protected ContainerNode _holder;
        protected BitmapTextNode _txt;

        /// <summary>
        /// Returns the field set in InitializeComponents, so it is null until that method has run.
        /// </summary>
        public ContainerNode ImagePlaceholder => _holder;

        public PurchasePromotionWheelBenefit(AbstractNode node) : base(node)
        {

        }

        public void PostInitialize(string name)
        {
            // The name is written as given, with no formatting.
            _txt.TextRenderer.Text = name;
        }

        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void SizeStatesContainer_BigIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon); }
        public void SizeStatesContainer_SmallIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon); }

        public void IconPlaceholder_Default() { _icon_placeholder.StateMachine.SendEvent(States.Default); }
        public void IconPlaceholder_NewIcon() { _icon_placeholder.StateMachine.SendEvent(States.NewIcon); }

        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _icon_placeholder = _containerSize.FindById<ControlNode>("icon_placeholder");
            _winnersWheel = _containerSize.FindById<BitmapTextNode>("WinnersWheel");
            _titleTxt = _containerSize.FindById<ContainerNode>("titleTxt");
            // These are searched in _icon_placeholder and _titleTxt, so both of those must be set
            // before these two lines.
            _holder = _icon_placeholder.FindById<ContainerNode>("holder");
            _txt = _titleTxt.FindById<BitmapTextNode>("txt");

            base.InitializeComponents();
        }
    }
}
