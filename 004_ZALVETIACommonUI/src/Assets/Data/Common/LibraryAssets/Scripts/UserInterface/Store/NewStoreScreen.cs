/*
 * Wraps a store popup scene and exposes its parts to callers. InitializeComponents resolves named
 * nodes into the fields. It searches the whole scene for top-level nodes and then searches inside
 * those nodes for nested ones. OnInitialize forwards explore and contact-host clicks to the
 * Upgrade and OnContactHostClicked events. The image setters place a WebImageNode in a holder and,
 * all but SetUpgradeBackgroundImage, send an event to the matching state machine. Each state
 * method sends one fixed event name to one node's state machine. OnCloseBtnClick subscribers run
 * on both the close-button click and back navigation.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.NewStore
{
    /// <summary>
    /// Ties this layout to the scene resource at this path; every id passed to FindById in
    /// InitializeComponents is looked up inside that scene.
    /// </summary>
    [SceneResource("NewStore/MainScene/sceneMain.object")]
    public class NewStoreScreen : PopupV3Layout<Unit>, IOddsHolderUiControl
    {
        /// <summary>
        /// All node fields below are assigned in InitializeComponents; the constructor shown sets
        /// none of them.
        /// </summary>
        protected ControlNode _bgStates;
        protected ControlNode _decorStates;
        protected LinearLayoutGroupNode _lN_mainScreen;
        protected ControlNode _securePaymentStates;
        protected ControlNode _headTextStates;
        protected ControlNode _topMenu;
        protected LinearLayoutGroupNode _buttonContainer;
        protected ControlNode _stampsTooltipHolder;
        protected ControlNode _tierTooltipHolder;
        protected ControlNode _closeStates;
        protected ControlNode _exploreStates;
        protected ControlNode _flyCoinsHolder;
        protected ControlNode _oddsDisclosureHolder;
        protected ControlNode _backgroundTransition;
        protected ControlNode _lowerDecorStates;
        protected ControlNode _upperDecorStates;
        protected LinearLayoutGroupNode _mainLine;
        protected ControlNode _fadeStates;
        protected ContainerNode _securePaymentHolder;
        protected BitmapTextNode _headText;
        protected ButtonNode _contactHostBtn;
        protected ButtonNode _closeBtn;
        protected ButtonNode _exploreBtn;
        protected RenderStatesNode _background;
        protected RenderStatesNode _backgroundSecond;
        protected ContainerNode _lowerDecorHolder;
        protected ContainerNode _upperDecorHolder;
        protected ControlNode _xBtnStates;
        protected ControlNode _buttonType;
        protected ContainerNode _xBtnHolder;

        /// <summary>
        /// Raised only by OnNavigateBack, and subscribed only through OnCloseBtnClick.
        /// </summary>
        private event Action NavigatedBack;

        #region Public API

        /// <summary>
        /// One subscription attaches the handler to both the close button's click and back
        /// navigation, so it runs on either path; removing it detaches both.
        /// </summary>
        public event Action OnCloseBtnClick
        {
            // Reads _closeBtn, so subscribing before InitializeComponents has assigned it throws a
            // NullReferenceException.
            add
            {
                _closeBtn.Clicked += value;
                NavigatedBack += value;
            }
            remove
            {
                _closeBtn.Clicked -= value;
                NavigatedBack -= value;
            }
        }

        /// <summary>
        /// Raised when the explore button is clicked, through the handler added in OnInitialize.
        /// </summary>
        public event Action Upgrade;

        public event Action OnContactHostClicked;

        /// <summary>
        /// Each accessor returns the same node reference stored in its field; nothing is copied.
        /// </summary>
        public LinearLayoutGroupNode MainLine => _mainLine;

        public ContainerNode FlyCoinsHolder => _flyCoinsHolder;

        public LinearLayoutGroupNode ButtonsHolder => _buttonContainer;

        /// <summary>
        /// The field is a ControlNode but is returned as a ContainerNode, so callers see only the
        /// container surface.
        /// </summary>
        public ContainerNode StampsTooltipHolder => _stampsTooltipHolder;

        /// <summary>
        /// Exposes the node found under the id tierTooltipHolder.
        /// </summary>
        public ContainerNode TelraniaRewardsToasterHolder => _tierTooltipHolder;

        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        #endregion

        /// <summary>
        /// Passes the scene node to the base layout; no setup of its own.
        /// </summary>
        public NewStoreScreen(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Base initialization runs first. The lambdas read the events at click time, so handlers
        /// added later still fire, and with no handler a click does nothing.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _exploreBtn.Clicked += () =>
            {
                Upgrade?.Invoke();
            };

            _contactHostBtn.Clicked += () =>
            {
                OnContactHostClicked?.Invoke();
            };
        }

        #region Custom methods

        /// <summary>
        /// Hides the button through Visible rather than through a state event, and nothing in this
        /// class makes it visible again.
        /// </summary>
        public void TopMenu_ContactHost_InActive()
        {
            _contactHostBtn.Visible = false;
        }

        /// <summary>
        /// Method accepts background image and sets as background
        /// </summary>
        public void SetBackgroundImage(WebImageNode imgNode)
        {
            // A null image returns at once, leaving both the holder and bgStates unchanged.
            if (imgNode == null)
            {
                return;
            }

            // The image goes under the background render node, then bgStates switches to custom so
            // the scene leaves its default look.
            _background.SetSingleChild(imgNode);
            BgStates_Custom();
        }        
        
        /// <summary>
        /// Method accepts upgrade background image and sets as second background
        /// </summary>
        public void SetUpgradeBackgroundImage(WebImageNode imgNode)
        {
            if (imgNode == null)
            {
                return;
            }

            // Unlike the other setters this sends no state event. The node sits under
            // backgroundTransition, whose events are sent only by the BackgroundTransition_*
            // methods.
            _backgroundSecond.SetSingleChild(imgNode);
        }

        /// <summary>
        /// Method accepts close cross image and sets as btn
        /// </summary>
        public void SetCloseBtn(WebImageNode imgNode)
        {
            if (imgNode == null)
            {
                return;
            }

            // The image is placed three levels down (close button, then xBtnStates, then
            // xBtnHolder), and xBtnStates is switched to custom.
            _xBtnHolder.SetSingleChild(imgNode);
            XBtnStates_Custom();
        }        
        
        /// <summary>
        /// Method accepts upper decor image and sets as an upper decor
        /// </summary>
        public void SetUpperDecor(WebImageNode imgNode)
        {
            if (imgNode == null)
            {
                return;
            }

            // The upper decor sends custom before show, while SetLowerDecor sends them the other
            // way round. decorStates is the parent of both decor state nodes, so calling both
            // setters sends show to it twice.
            _upperDecorHolder.SetSingleChild(imgNode);
            UpperDecorStates_Custom();
            DecorStates_Show();
        }

        /// <summary>
        /// Method accepts lower decor image and sets as an lower decor
        /// </summary>
        public void SetLowerDecor(WebImageNode lowerDecor)
        {
            if (lowerDecor == null)
            {
                return;
            }

            _lowerDecorHolder.SetSingleChild(lowerDecor);
            // Shows the parent decor group before switching lowerDecorStates to custom.
            DecorStates_Show();
            LowerDecorStates_Custom();
        }

        public void SetSecurePayment(WebImageNode imgNode)
        {
            if (imgNode == null)
            {
                return;
            }

            _securePaymentHolder.SetSingleChild(imgNode);
            SecurePaymentStates_Custom();
        }

        /// <summary>
        /// Returns the closeStates intro animation object instead of sending the intro event, so
        /// the caller decides when it plays.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction GetIntroCloseButtonAnimation()
        {
            return _closeStates.GetAnimation("intro");
        }
        
        /// <summary>
        /// Also reads the intro animation, here from exploreStates, the parent of the explore
        /// button.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction GetUpgradeIndicatorStateAnimation()
        {
            return _exploreStates.GetAnimation("intro");
        }

        /// <summary>
        /// Sets the text before switching the headline state to on, so the state change already
        /// shows the new title.
        /// </summary>
        public void SetHeadLinePageText(string pageTitle)
        {
            _headText.TextRenderer.Text = pageTitle;

            HeadTextStates_On();
        }

        #endregion

        /// <summary>
        /// Raises NavigatedBack before Close, so OnCloseBtnClick subscribers run while the popup is
        /// still open; returns true once it has closed.
        /// </summary>
        public override bool OnNavigateBack()
        {
            NavigatedBack?.Invoke();
            Close();
            return true;
        }

        #region State management

        /////////////
        // STATES
        /////////////
        public static class States
        {
            /// <summary>
            /// The state methods below send string literals equal to these constants rather than
            /// using them, so changing a value here does not change what any method sends.
            /// </summary>
            public const string Default = "default";
            public const string Custom = "custom";
            public const string Regular = "regular";
            public const string BgTransition = "bgTransition";
            public const string BackTransition = "backTransition";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Off = "off";
            public const string On = "on";
            public const string Up = "up";
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Static = "static";
            public const string ExploreElit = "exploreElit";
            public const string BackToDefault = "backToDefault";
            public const string CompareToVip = "compareToVip";
            public const string BackToElite = "backToElite";
        }

        /// <summary>
        /// Each of these methods sends one event to one node's state machine. The string must match
        /// an event defined for that node in the scene.
        /// </summary>
        public void BgStates_Default()
        {
            _bgStates.StateMachine.SendEvent("default");
        }

        public void BgStates_Custom()
        {
            _bgStates.StateMachine.SendEvent("custom");
        }

        /// <summary>
        /// backgroundTransition is nested under bgStates and holds both background render nodes.
        /// </summary>
        public void BackgroundTransition_Regular()
        {
            _backgroundTransition.StateMachine.SendEvent("regular");
        }

        public void BackgroundTransition_BgTransition()
        {
            _backgroundTransition.StateMachine.SendEvent("bgTransition");
        }

        public void BackgroundTransition_BackTransition()
        {
            _backgroundTransition.StateMachine.SendEvent("backTransition");
        }        

        /// <summary>
        /// Acts on the parent of upperDecorStates and lowerDecorStates, so it covers both decor
        /// images.
        /// </summary>
        public void DecorStates_Hide()
        {
            _decorStates.StateMachine.SendEvent("hide");
        }

        public void DecorStates_Show()
        {
            _decorStates.StateMachine.SendEvent("show");
        }

        public void LowerDecorStates_Default()
        {
            _lowerDecorStates.StateMachine.SendEvent("default");
        }

        public void LowerDecorStates_Custom()
        {
            _lowerDecorStates.StateMachine.SendEvent("custom");
        }

        public void UpperDecorStates_Default()
        {
            _upperDecorStates.StateMachine.SendEvent("default");
        }

        public void UpperDecorStates_Custom()
        {
            _upperDecorStates.StateMachine.SendEvent("custom");
        }

        /// <summary>
        /// fadeStates is found inside LN_mainScreen, not at the scene's top level.
        /// </summary>
        public void FadeStates_Default()
        {
            _fadeStates.StateMachine.SendEvent("default");
        }

        public void FadeStates_Hide()
        {
            _fadeStates.StateMachine.SendEvent("hide");
        }

        public void SecurePaymentStates_Default()
        {
            _securePaymentStates.StateMachine.SendEvent("default");
        }

        public void SecurePaymentStates_Custom()
        {
            _securePaymentStates.StateMachine.SendEvent("custom");
        }

        public void HeadTextStates_Off()
        {
            _headTextStates.StateMachine.SendEvent("off");
        }

        public void HeadTextStates_On()
        {
            _headTextStates.StateMachine.SendEvent("on");
        }

        public void TopMenu_Default()
        {
            _topMenu.StateMachine.SendEvent("default");
        }

        public void TopMenu_Show()
        {
            _topMenu.StateMachine.SendEvent("show");
        }

        public void TopMenu_Hide()
        {
            _topMenu.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Sends up to the button's own state machine, not to a surrounding state node.
        /// </summary>
        public void ContactHostBtn_Up()
        {
            _contactHostBtn.StateMachine.SendEvent("up");
        }

        public void CloseStates_Empty()
        {
            _closeStates.StateMachine.SendEvent("empty");
        }

        public void CloseStates_Intro()
        {
            _closeStates.StateMachine.SendEvent("intro");
        }

        public void CloseStates_Outro()
        {
            _closeStates.StateMachine.SendEvent("outro");
        }

        /// <summary>
        /// Targets the close button itself, while the CloseStates_* methods target its parent
        /// closeStates.
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void XBtnStates_Default()
        {
            _xBtnStates.StateMachine.SendEvent("default");
        }

        public void XBtnStates_Custom()
        {
            _xBtnStates.StateMachine.SendEvent("custom");
        }

        public void ExploreStates_Empty()
        {
            _exploreStates.StateMachine.SendEvent("empty");
        }

        public void ExploreStates_Intro()
        {
            _exploreStates.StateMachine.SendEvent("intro");
        }

        public void ExploreStates_Static()
        {
            _exploreStates.StateMachine.SendEvent("static");
        }

        public void ExploreStates_Outro()
        {
            _exploreStates.StateMachine.SendEvent("outro");
        }

        public void ExploreBtn_Up()
        {
            _exploreBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// buttonType is nested inside exploreBtn, so these four events change how the explore
        /// button looks.
        /// </summary>
        public void ButtonType_ExploreElit()
        {
            _buttonType.StateMachine.SendEvent("exploreElit");
        }

        public void ButtonType_BackToDefault()
        {
            _buttonType.StateMachine.SendEvent("backToDefault");
        }

        public void ButtonType_CompareToVip()
        {
            _buttonType.StateMachine.SendEvent("compareToVip");
        }

        public void ButtonType_BackToElite()
        {
            _buttonType.StateMachine.SendEvent("backToElite");
        }

        #endregion

        /// <summary>
        /// Top-level nodes are searched across the whole scene object. Nested nodes are searched
        /// inside their already-assigned parent, so each parent line must come before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bgStates = _sceneObject.FindById<ControlNode>("bgStates");
            _decorStates = _sceneObject.FindById<ControlNode>("decorStates");
            _lN_mainScreen = _sceneObject.FindById<LinearLayoutGroupNode>("LN_mainScreen");
            _securePaymentStates = _sceneObject.FindById<ControlNode>("securePaymentStates");
            _headTextStates = _sceneObject.FindById<ControlNode>("headTextStates");
            _topMenu = _sceneObject.FindById<ControlNode>("topMenu");
            _buttonContainer = _sceneObject.FindById<LinearLayoutGroupNode>("buttonContainer");
            _stampsTooltipHolder = _sceneObject.FindById<ControlNode>("stampsTooltipHolder");
            _tierTooltipHolder = _sceneObject.FindById<ControlNode>("tierTooltipHolder");
            _closeStates = _sceneObject.FindById<ControlNode>("closeStates");
            _exploreStates = _sceneObject.FindById<ControlNode>("exploreStates");
            _flyCoinsHolder = _sceneObject.FindById<ControlNode>("flyCoinsHolder");
            _oddsDisclosureHolder = _sceneObject.FindById<ControlNode>("OddsDisclosureHolder");
            
            // These lookups depend on the parents assigned above. For example, _background needs
            // _backgroundTransition, which needs _bgStates.
            _backgroundTransition = _bgStates.FindById<ControlNode>("backgroundTransition");
            _lowerDecorStates = _decorStates.FindById<ControlNode>("lowerDecorStates");
            _upperDecorStates = _decorStates.FindById<ControlNode>("upperDecorStates");
            _mainLine = _lN_mainScreen.FindById<LinearLayoutGroupNode>("mainLine");
            _fadeStates = _lN_mainScreen.FindById<ControlNode>("fadeStates");
            _securePaymentHolder = _securePaymentStates.FindById<ContainerNode>("securePaymentHolder");
            _headText = _headTextStates.FindById<BitmapTextNode>("headText");
            _contactHostBtn = _topMenu.FindById<ButtonNode>("contactHostBtn");
            _closeBtn = _closeStates.FindById<ButtonNode>("CloseBtn");
            _exploreBtn = _exploreStates.FindById<ButtonNode>("exploreBtn");
            _background = _backgroundTransition.FindById<RenderStatesNode>("background");
            _backgroundSecond = _backgroundTransition.FindById<RenderStatesNode>("backgroundSecond");
            _lowerDecorHolder = _lowerDecorStates.FindById<ContainerNode>("lowerDecorHolder");
            _upperDecorHolder = _upperDecorStates.FindById<ContainerNode>("upperDecorHolder");
            // A three-step chain: _closeBtn, then _xBtnStates inside it, then _xBtnHolder inside
            // that. Reordering these lines would search from an unassigned field.
            _xBtnStates = _closeBtn.FindById<ControlNode>("xBtnStates");
            _buttonType = _exploreBtn.FindById<ControlNode>("buttonType");
            _xBtnHolder = _xBtnStates.FindById<ContainerNode>("xBtnHolder");
            
            // Base initialization runs last, after every field has been assigned.
            base.InitializeComponents();
        }
    }
}
