/*
 * Binds a level-reset popup scene to code. InitializeComponents finds the popup root and the nodes
 * inside it, and callers then supply a background, three progress bar images and a wheel icon as
 * children of those holders. Pressing the try-again button closes the popup with Unit, so no
 * result returns. The show and hide states are driven by sending events to the root node's state
 * machine.
 */
using ZALVETIA.Common.UI.UserInterface.Pet.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Popups
{
    [SceneResource("PetCommon/LevelReset/promoPopup.object")]
    public class PetCommonLevelResetPopup : PopupV3Layout<Unit>,
        IPetLevelResetPopup
    {
        public RenderStatesNode BackgroundHolder => _backgroundHolder;
        public ContainerNode ProgressBarBackgroundHolder => _progressBgHolder;
        public ContainerNode ProgressLineHolder => _progressLineHolder;
        public ContainerNode ProgressLineGlowHolder => _progressLineGlowHolder;

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }

        public PetCommonLevelResetPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// _tryAgainBtn is assigned in InitializeComponents, which must have run before this
        /// subscription.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _tryAgainBtn.Clicked += Close;
        }

        public void SetBackground(WebImageNode background)
        {
            if (background == null)
                return;

            _backgroundHolder.AddChild(background);
        }

        /// <summary>
        /// All three images are required. If any of them is null none is added, so the background,
        /// line and glow are either all present or all absent.
        /// </summary>
        public void SetProgressBarAssets(WebImageNode background, WebImageNode filler, WebImageNode fillerGlow)
        {
            if (background == null || filler == null || fillerGlow == null)
                return;

            _progressBgHolder.AddChild(background);
            _progressLineHolder.AddChild(filler);
            _progressLineGlowHolder.AddChild(fillerGlow);
        }

        public void SetWheelIcon(UiControl wheelIcon)
        {
            _wheelHolder.AddChild(wheelIcon);
        }

        /// <summary>
        /// Show and Hide go to the "popup" root node found in InitializeComponents, not to the
        /// container passed to the constructor.
        /// </summary>
        public void Popup_Show() => _popup.StateMachine.SendEvent(States.Show);

        public void Popup_Hide() => _popup.StateMachine.SendEvent(States.Hide);

        public void TryAgainBtn_Up() => _tryAgainBtn.StateMachine.SendEvent(States.Up);

        /// <summary>
        /// _popup is found first because every other node here is searched inside it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _backgroundHolder = _popup.FindById<RenderStatesNode>("backgroundHolder");
            _tryAgainBtn = _popup.FindById<ButtonNode>("tryAgainBtn");
            _progressBgHolder = _popup.FindById<ContainerNode>("progressBgHolder");
            _progressLineGlowHolder = _popup.FindById<ContainerNode>("progressLineGlowHolder");
            _progressLineHolder = _popup.FindById<ContainerNode>("progressLineHolder");
            _wheelHolder = _popup.FindById<ContainerNode>("wheelHolder");
            base.InitializeComponents();
        }

        protected ControlNode _popup;
        protected RenderStatesNode _backgroundHolder;
        protected ButtonNode _tryAgainBtn;
        protected ContainerNode _progressBgHolder;
        protected ContainerNode _progressLineGlowHolder;
        protected ContainerNode _progressLineHolder;
        protected ContainerNode _wheelHolder;
    }
}
