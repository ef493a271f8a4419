/*
 * Store main banner control on the mainBanner scene. InitializeComponents finds its animation,
 * button, state and holder nodes in a chain, each lookup starting from the node found before it,
 * and OnInitialize forwards the banner and contact-host clicks to its events. Callers put web
 * images into the two holders and drive the animation, button and state nodes by sending the event
 * names listed in States.
 */
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using System;
using Monosyne.Ext;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.NewStore.Components
{
    /// <summary>
    /// UiControlFactory loads this path into the BoundsLayoutElementNode constructor parameter.
    /// </summary>
    [SceneResource("NewStore/MainScene/mainBanner.object")]
    public class NewStoreBannerUiControl : LayoutElementUiControl
    {
        protected ControlNode _bannerAnimation;
        protected ButtonNode _bannerBtn;
        protected ControlNode _bannerStates;
        protected ContainerNode _bannerHolder;
        protected ContainerNode _bannerHolderSecond;
        protected ButtonNode _contactHostBtn;
        protected VideoSpriteNode _btn_cta;

        public event Action OnBannerClicked;

        public event Action OnContactHostClicked;

        /// <summary>
        /// The main banner holder, which SetDefaultImage fills.
        /// </summary>
        public ContainerNode Holder => _bannerHolder;

        public NewStoreBannerUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            // Base initialization runs first because it looks the nodes up; subscribing before it
            // would reach buttons that are still null.
            base.OnInitialize();

            // Handlers are added once per initialization; events with no subscribers are skipped.
            _bannerBtn.Clicked += () =>
            {
                OnBannerClicked?.Invoke();
            };
            
            _contactHostBtn.Clicked += () =>
            {
                OnContactHostClicked?.Invoke();
            };
        }

        public void SetUpgradeBannerImage(WebImageNode upgradeImage)
        {
            // Replaces the second holder's content without changing the banner state.
            _bannerHolderSecond.SetSingleChild(upgradeImage);
        }

        /// <summary>
        /// Method accepts banner image and sets as main image
        /// </summary>
        public void SetDefaultImage(WebImageNode imgNode)
        {
            // A non-null image replaces the main holder's content and switches to the custom
            // state. Null only switches to the default state and leaves the holder's content as it
            // was.
            if (imgNode != null)
            {
                _bannerHolder.SetSingleChild(imgNode);
                BannerStates_Custom();

                return;
            }

            BannerStates_Default();
        }
        
        public AbstractIntervalAction GetShowBannerAnimation()
        {
            // Returns the "intro" animation of the animation node for the caller to run; this
            // method only returns it.
            return _bannerAnimation.GetAnimation("intro");
        }

        #region State management

        /////////////
        // STATES
        /////////////
        public static class States
        {
            /// <summary>
            /// Each constant equals the event name that the matching method below sends.
            /// </summary>
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Default = "default";
            public const string Custom = "custom";
            public const string TransitionToElite = "transitionToElite";
            public const string TransitionToDefault = "transitionToDefault";
        }

        public void BannerAnimation_Empty()
        {
            _bannerAnimation.StateMachine.SendEvent("empty");
        }

        public void BannerAnimation_Intro()
        {
            _bannerAnimation.StateMachine.SendEvent("intro");
        }

        public void BannerAnimation_Outro()
        {
            _bannerAnimation.StateMachine.SendEvent("outro");
        }

        public void BannerBtn_Up()
        {
            _bannerBtn.StateMachine.SendEvent("up");
        }

        public void BannerStates_Default()
        {
            _bannerStates.StateMachine.SendEvent("default");
        }

        public void BannerStates_Custom()
        {
            _bannerStates.StateMachine.SendEvent("custom");
        }        
        
        public void BannerStates_TransitionToElite()
        {
            _bannerStates.StateMachine.SendEvent("transitionToElite");
        }        
        
        public void BannerStates_TransitionToDefault()
        {
            _bannerStates.StateMachine.SendEvent("transitionToDefault");
        }

        public void ContactHostBtn_Up()
        {
            _contactHostBtn.StateMachine.SendEvent("up");
        }

        #endregion

        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found before it, so the scene must keep this
            // nesting: bannerAnimation holds bannerBtn, which holds bannerStates, which holds the
            // holders and the buttons.
            _bannerAnimation = _sceneObject.FindById<ControlNode>("bannerAnimation");
            _bannerBtn = _bannerAnimation.FindById<ButtonNode>("bannerBtn");
            _bannerStates = _bannerBtn.FindById<ControlNode>("bannerStates");
            _bannerHolder = _bannerStates.FindById<ContainerNode>("bannerHolder");
            _bannerHolderSecond = _bannerStates.FindById<ContainerNode>("bannerHolderSecond");
            _contactHostBtn = _bannerStates.FindById<ButtonNode>("contactHostBtn");
            _btn_cta = _bannerStates.FindById<VideoSpriteNode>("btn_cta");

            base.InitializeComponents();
        }
    }
}
