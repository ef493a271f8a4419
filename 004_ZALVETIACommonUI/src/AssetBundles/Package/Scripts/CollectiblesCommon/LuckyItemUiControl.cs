/*
 * Three controls bind scene resources to code: a lucky item reward popup, a tooltip and a tutorial
 * popup. Each one fills its node fields in InitializeComponents by searching the loaded scene
 * object by id. Most lookups search under a node found earlier, so the lookup order follows the
 * scene tree. After that, public methods drive the scene by sending named events from each class's
 * States table to the state machine of one node. Click events and container properties let callers
 * react to buttons and attach their own content. The reward popup also turns its "popupOpened"
 * animation event into the OpenAnimationFinished event and starts in the simple item placeholder
 * state.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Core;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.LuckyItem
{
   /// <summary>
   /// The SceneResource attribute names the scene file whose ids InitializeComponents looks up.
   /// Every field below stays null until that lookup runs.
   /// </summary>
   [SceneResource("CollectiblesCommon/LuckyItemRewardPopup/scene.object")]
    public class LuckyItemRewardPopupUiControl : PopupV3Layout<bool>
    {
        /// <summary> Triggers when main button clicked </summary>
        public event Action MainButtonClicked
        {
            // Handlers go straight onto the main button's Clicked event and are not stored here.
            // Adding one before InitializeComponents has set _mainBtn throws a null reference
            // exception.
            add => _mainBtn.Clicked += value;
            remove => _mainBtn.Clicked -= value;
        }
        protected ProjectionBoundsNode _scenePotPopup;
        protected LinearLayoutGroupNode _popups;
        protected BoundsLayoutElementNode _popupsStates;
        /// <summary>
        /// This is a child of _popupsStates that has the same id, "popupsStates". The doubled name
        /// keeps the two fields apart.
        /// </summary>
        protected ControlNode _popupsStatespopupsStates;
        protected ControlNode _transitionSound;
        protected ControlNode _popupAnimStates;
        protected ContainerNode _bgHolder;
        protected ContainerNode _bottomBorderHolder;
        protected ContainerNode _flagHolder;
        protected ControlNode _checkboxStates;
        protected SpriteNode _titleChestHolder;
        protected ContainerNode _titlePots;
        protected ControlNode _moreItems;
        protected ButtonNode _closeBtn;
        protected ContainerNode _sparesTxt;
        protected ContainerNode _itemsMask;
        protected ButtonNode _mainBtn;
        protected ControlNode _sparesAnimationStates;
        protected ControlNode _sparesStarAnimation;
        protected ControlNode _walkthroughStates;
        protected ContainerNode _walkthroughPowerItemHolder;
        protected CheckBoxNode _popupToggle;
        protected BitmapTextNode _titleChestField;
        /// <summary>
        /// This is the text node inside the _sparesTxt container, which has the same id.
        /// SetStarBalance writes to it and SparesTxt exposes it.
        /// </summary>
        protected BitmapTextNode _sparesTxtsparesTxt;
        protected ControlNode _placeholderStates;
        /// <summary>
        /// The type is written with its full namespace. The ButtonHolder property returns this
        /// field as a ContainerNode.
        /// </summary>
        protected global::Monosyne.Scene.V3.ColorCorrectionNode _buttonHolder;
        protected ContainerNode _animationHolder;
        protected WidgetNode _fakeBtn;
        protected RenderStatesNode _itemImageBounds;
        protected ControlNode _stars;
        protected ControlNode _indicationStates;
        protected ButtonNode _nextBtn7;
        protected ButtonNode _nextBtn8;
        /// <summary>
        /// Two nodes share the id "itemsTxt". This field is the text node under _moreItems, while
        /// _walkthroughStatesitemsTxt is the render states node under _walkthroughStates.
        /// </summary>
        protected BitmapTextNode _moreItemsitemsTxt;
        protected RenderStatesNode _walkthroughStatesitemsTxt;
        protected ContainerNode _simpleItemPlaceholder;
        protected ContainerNode _powerItemPlaceholder;
        protected MultilineBitmapTextNode _itemsName;
        protected ControlNode _badgeNew;
        protected MultilineBitmapTextNode _multiplierValue;
        /// <summary>
        /// These are the event names sent to node state machines, and each summary names the node
        /// that takes it. Some names, such as Up, Empty and Show, are sent to several nodes.
        /// </summary>
        public static class States
        {
            /// <summary> PopupAnimStates </summary>
            public const string HidePopups = @"hidePopups";
            /// <summary> PopupAnimStates </summary>
            public const string ShowPopups = @"showPopups";
            /// <summary> CheckboxStates </summary>
            public const string Inactive = @"inactive";
            /// <summary> CheckboxStates </summary>
            public const string Active = @"active";
            /// <summary> PopupToggle </summary>
            public const string Up = @"up";
            /// <summary> MoreItems </summary>
            public const string Default = @"default";
            /// <summary> MoreItems </summary>
            public const string Show = @"show";
            /// <summary> PlaceholderStates </summary>
            public const string SimpleItemState = @"simpleItemState";
            /// <summary> PlaceholderStates </summary>
            public const string PowerItemState = @"powerItemState";
            /// <summary> SparesAnimationStates </summary>
            public const string Empty = @"empty";
            /// <summary> SparesAnimationStates </summary>
            public const string Middle = @"middle";
            /// <summary> SparesAnimationStates </summary>
            public const string Right = @"right";
            /// <summary> SparesAnimationStates </summary>
            public const string Phoenix = @"phoenix";
            /// <summary> SparesStarAnimation </summary>
            public const string Hide = @"hide";
            /// <summary> WalkthroughStates </summary>
            public const string Page7Show = @"page7Show";
            /// <summary> WalkthroughStates </summary>
            public const string Page7ShowStatic = @"page7ShowStatic";
            /// <summary> WalkthroughStates </summary>
            public const string Page7Hide = @"page7Hide";
            /// <summary> WalkthroughStates </summary>
            public const string Page8Show = @"page8Show";
            /// <summary> WalkthroughStates </summary>
            public const string Page8ShowStatic = @"page8ShowStatic";
            /// <summary> WalkthroughStates </summary>
            public const string Page8Hide = @"page8Hide";
            /// <summary> WalkthroughStates </summary>
            public const string Page9Show = @"page9Show";
            /// <summary> WalkthroughStates </summary>
            public const string Page9ShowStatic = @"page9ShowStatic";
            /// <summary> WalkthroughStates </summary>
            public const string Page9Hide = @"page9Hide";
            /// <summary> Stars </summary>
            public const string HideStar = @"hideStar";
            /// <summary> Stars </summary>
            public const string N1Stars = @"1_stars";
            /// <summary> Stars </summary>
            public const string N2Stars = @"2_stars";
            /// <summary> Stars </summary>
            public const string N3Stars = @"3_stars";
            /// <summary> Stars </summary>
            public const string N4Stars = @"4_stars";
            /// <summary> Stars </summary>
            public const string N5Stars = @"5_stars";
            /// <summary> IndicationStates </summary>
            public const string New = @"new";
            /// <summary> IndicationStates </summary>
            public const string Multiplier = @"multiplier";
            /// <summary> BadgeNew </summary>
            public const string Init = @"init";
            /// <summary> BadgeNew </summary>
            public const string Idle = @"idle";
            /// <summary> TransitionSound </summary>
            public const string SoundStop = @"sound_stop";
            /// <summary> TransitionSound </summary>
            public const string SoundPlay = @"sound_play";
        }
        /// <summary>
        /// These properties give callers containers to attach content to. CardContainer is only the
        /// simple item placeholder, and the power item placeholder is not exposed.
        /// </summary>
        public ContainerNode BackgroundHolder => _bgHolder;
        public ContainerNode BorderHolder => _bottomBorderHolder;
        public ContainerNode ButtonHolder => _buttonHolder;
        public ContainerNode FlagHolder => _flagHolder;
        public ContainerNode CardContainer => _simpleItemPlaceholder;
        public ContainerNode SparesAnimationHolder => _animationHolder;
        /// <summary>
        /// This exposes the inner text node, not the _sparesTxt container around it.
        /// </summary>
        public BitmapTextNode SparesTxt => _sparesTxtsparesTxt;
        /// <summary>
        /// This event is raised only by the event filter that OnInitialize installs on
        /// _popupAnimStates.
        /// </summary>
        public event Action OpenAnimationFinished;

        public LuckyItemRewardPopupUiControl(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// OnInitialize uses _popupAnimStates, so it relies on InitializeComponents having already
        /// found that node.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Clearing the list first drops any filters already on the node, so the one added next
            // is the only filter left.
            _popupAnimStates.EventFilters.Clear();
            // When the popup animation node emits an event named "popupOpened", the popup raises
            // OpenAnimationFinished. The null-conditional call means having no subscribers is not
            // an error.
            _popupAnimStates.EventFilters.Add(new EventFilterByEventName("popupOpened", () => { OpenAnimationFinished?.Invoke(); }));
            // The placeholder node starts in the simple item state, the one whose container
            // CardContainer exposes.
            PlaceholderStates_SimpleItemState();
        }
        
        /// <summary>
        /// The count is formatted by the ToCommaSeparatedString extension and written to the inner
        /// spares text node. The value is not checked, so zero or negative numbers pass through
        /// unchanged.
        /// </summary>
        public void SetStarBalance(int starBalance)
        {
            _sparesTxtsparesTxt.TextRenderer.Text = starBalance.ToCommaSeparatedString();
        }


        /// <summary>
        /// This drives _sparesStarAnimation, not _sparesAnimationStates, even though the method
        /// name says spares animation.
        /// </summary>
        public void SparesAnimationShow()
        {
            SparesStarAnimation_Show();
        }

        /// <summary>
        /// This only forwards to SparesAnimationStates_Middle, which sends "middle" to
        /// _sparesAnimationStates.
        /// </summary>
        public void SparesAnimationMiddle()
        {
            SparesAnimationStates_Middle();
        }

        /// <summary>
        /// From here on, each method sends one fixed event name to one node's state machine. What
        /// the node does with that event is decided by the state machine set up in the scene.
        /// </summary>
        public void PopupAnimStates_HidePopups()
        {
            _popupAnimStates.StateMachine.SendEvent(States.HidePopups);
        }
        public void PopupAnimStates_ShowPopups()
        {
            _popupAnimStates.StateMachine.SendEvent(States.ShowPopups);
        }
        public void CheckboxStates_Inactive()
        {
            _checkboxStates.StateMachine.SendEvent(States.Inactive);
        }
        public void CheckboxStates_Active()
        {
            _checkboxStates.StateMachine.SendEvent(States.Active);
        }
        /// <summary>
        /// The checkbox node inside _checkboxStates has its own state machine, and this sends it
        /// "up".
        /// </summary>
        public void PopupToggle_Up()
        {
            _popupToggle.StateMachine.SendEvent(States.Up);
        }
        public void MoreItems_Default()
        {
            _moreItems.StateMachine.SendEvent(States.Default);
        }
        public void MoreItems_Show()
        {
            _moreItems.StateMachine.SendEvent(States.Show);
        }
        /// <summary>
        /// Button nodes also have state machines, and this sends "up" to the close button's one.
        /// </summary>
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// The two placeholder methods switch _placeholderStates between the simple item state and
        /// the power item state.
        /// </summary>
        public void PlaceholderStates_SimpleItemState()
        {
            _placeholderStates.StateMachine.SendEvent(States.SimpleItemState);
        }
        public void PlaceholderStates_PowerItemState()
        {
            _placeholderStates.StateMachine.SendEvent(States.PowerItemState);
        }
        public void MainBtn_Up()
        {
            _mainBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// The four spares animation methods all target the same node. Empty, Middle, Right and
        /// Phoenix are the whole set of events defined for it.
        /// </summary>
        public void SparesAnimationStates_Empty()
        {
            _sparesAnimationStates.StateMachine.SendEvent(States.Empty);
        }
        public void SparesAnimationStates_Middle()
        {
            _sparesAnimationStates.StateMachine.SendEvent(States.Middle);
        }
        public void SparesAnimationStates_Right()
        {
            _sparesAnimationStates.StateMachine.SendEvent(States.Right);
        }
        public void SparesAnimationStates_Phoenix()
        {
            _sparesAnimationStates.StateMachine.SendEvent(States.Phoenix);
        }
        public void SparesStarAnimation_Hide()
        {
            _sparesStarAnimation.StateMachine.SendEvent(States.Hide);
        }
        public void SparesStarAnimation_Show()
        {
            _sparesStarAnimation.StateMachine.SendEvent(States.Show);
        }
        /// <summary>
        /// This sends the same "empty" name used by SparesAnimationStates_Empty and
        /// IndicationStates_Empty, but to the walkthrough node.
        /// </summary>
        public void WalkthroughStates_Empty()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Empty);
        }
        /// <summary>
        /// Pages 7, 8 and 9 each have three events: Show, ShowStatic and Hide. Each method sends
        /// exactly one of them.
        /// </summary>
        public void WalkthroughStates_Page7Show()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page7Show);
        }
        public void WalkthroughStates_Page7ShowStatic()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page7ShowStatic);
        }
        public void WalkthroughStates_Page7Hide()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page7Hide);
        }
        public void WalkthroughStates_Page8Show()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page8Show);
        }
        public void WalkthroughStates_Page8ShowStatic()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page8ShowStatic);
        }
        public void WalkthroughStates_Page8Hide()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page8Hide);
        }
        public void WalkthroughStates_Page9Show()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page9Show);
        }
        public void WalkthroughStates_Page9ShowStatic()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page9ShowStatic);
        }
        public void WalkthroughStates_Page9Hide()
        {
            _walkthroughStates.StateMachine.SendEvent(States.Page9Hide);
        }
        /// <summary>
        /// No method takes a count. A caller with a star number must pick Stars_1Stars to
        /// Stars_5Stars itself, and these send the names "1_stars" to "5_stars".
        /// </summary>
        public void Stars_HideStar()
        {
            _stars.StateMachine.SendEvent(States.HideStar);
        }
        public void Stars_1Stars()
        {
            _stars.StateMachine.SendEvent(States.N1Stars);
        }
        public void Stars_2Stars()
        {
            _stars.StateMachine.SendEvent(States.N2Stars);
        }
        public void Stars_3Stars()
        {
            _stars.StateMachine.SendEvent(States.N3Stars);
        }
        public void Stars_4Stars()
        {
            _stars.StateMachine.SendEvent(States.N4Stars);
        }
        public void Stars_5Stars()
        {
            _stars.StateMachine.SendEvent(States.N5Stars);
        }
        /// <summary>
        /// The indication methods switch _indicationStates, which holds the BadgeNew node and the
        /// multiplier text, between empty, new and multiplier.
        /// </summary>
        public void IndicationStates_Empty()
        {
            _indicationStates.StateMachine.SendEvent(States.Empty);
        }
        public void IndicationStates_New()
        {
            _indicationStates.StateMachine.SendEvent(States.New);
        }
        public void IndicationStates_Multiplier()
        {
            _indicationStates.StateMachine.SendEvent(States.Multiplier);
        }
        /// <summary>
        /// BadgeNew sits inside _indicationStates and has its own Init and Idle events.
        /// </summary>
        public void BadgeNew_Init()
        {
            _badgeNew.StateMachine.SendEvent(States.Init);
        }
        public void BadgeNew_Idle()
        {
            _badgeNew.StateMachine.SendEvent(States.Idle);
        }
        /// <summary>
        /// Only next buttons 7 and 8 are looked up and driven here.
        /// </summary>
        public void NextBtn7_Up()
        {
            _nextBtn7.StateMachine.SendEvent(States.Up);
        }
        public void NextBtn8_Up()
        {
            _nextBtn8.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// The transition sound node sits directly under _popupsStates, outside the popup animation
        /// node.
        /// </summary>
        public void TransitionSound_SoundStop()
        {
            _transitionSound.StateMachine.SendEvent(States.SoundStop);
        }
        public void TransitionSound_SoundPlay()
        {
            _transitionSound.StateMachine.SendEvent(States.SoundPlay);
        }
        /// <summary>
        /// Each FindById searches under a node assigned on an earlier line. Reordering must keep
        /// every parent before its children, or the lookup runs on a null field. For example,
        /// _popupToggle is searched under _checkboxStates, which is found higher up.
        /// </summary>
        protected override void InitializeComponents()
        {
			// This is the only lookup that starts from the scene root. Every other node is found
			// by going down from here.
			_scenePotPopup = _sceneObject.FindById<ProjectionBoundsNode>(@"scenePotPopup");
			_popups = _scenePotPopup.FindById<LinearLayoutGroupNode>(@"popups");
			_popupsStates = _popups.FindById<BoundsLayoutElementNode>(@"popupsStates");
			// Here _popupsStates is searched for a child with its own id. The result becomes the
			// parent of _popupAnimStates on the following lines.
			_popupsStatespopupsStates = _popupsStates.FindById<ControlNode>(@"popupsStates");
			_transitionSound = _popupsStates.FindById<ControlNode>(@"transitionSound");
			_popupAnimStates = _popupsStatespopupsStates.FindById<ControlNode>(@"popupAnimStates");
			_bgHolder = _popupAnimStates.FindById<ContainerNode>(@"BgHolder");
			_bottomBorderHolder = _popupAnimStates.FindById<ContainerNode>(@"BottomBorderHolder");
			_flagHolder = _popupAnimStates.FindById<ContainerNode>(@"FlagHolder");
			_checkboxStates = _popupAnimStates.FindById<ControlNode>(@"checkboxStates");
			_titleChestHolder = _popupAnimStates.FindById<SpriteNode>(@"titleChestHolder");
			_titlePots = _popupAnimStates.FindById<ContainerNode>(@"titlePots");
			_moreItems = _popupAnimStates.FindById<ControlNode>(@"moreItems");
			_closeBtn = _popupAnimStates.FindById<ButtonNode>(@"CloseBtn");
			_sparesTxt = _popupAnimStates.FindById<ContainerNode>(@"sparesTxt");
			_itemsMask = _popupAnimStates.FindById<ContainerNode>(@"itemsMask");
			_mainBtn = _popupAnimStates.FindById<ButtonNode>(@"MainBtn");
			_sparesAnimationStates = _popupAnimStates.FindById<ControlNode>(@"sparesAnimationStates");
			_sparesStarAnimation = _popupAnimStates.FindById<ControlNode>(@"sparesStarAnimation");
			_walkthroughStates = _popupAnimStates.FindById<ControlNode>(@"walkthroughStates");
			_walkthroughPowerItemHolder = _popupAnimStates.FindById<ContainerNode>(@"walkthroughPowerItemHolder");
			_popupToggle = _checkboxStates.FindById<CheckBoxNode>(@"popupToggle");
			_titleChestField = _titlePots.FindById<BitmapTextNode>(@"titleChestField");
			_sparesTxtsparesTxt = _sparesTxt.FindById<BitmapTextNode>(@"sparesTxt");
			_placeholderStates = _itemsMask.FindById<ControlNode>(@"placeholderStates");
			// The button holder is searched inside the main button node, not inside the popup
			// animation node.
			_buttonHolder = _mainBtn.FindById<global::Monosyne.Scene.V3.ColorCorrectionNode>(@"ButtonHolder");
			_animationHolder = _sparesAnimationStates.FindById<ContainerNode>(@"animationHolder");
			_fakeBtn = _walkthroughStates.FindById<WidgetNode>(@"fakeBtn");
			_itemImageBounds = _walkthroughStates.FindById<RenderStatesNode>(@"itemImageBounds");
			_stars = _walkthroughStates.FindById<ControlNode>(@"stars");
			_indicationStates = _walkthroughStates.FindById<ControlNode>(@"indicationStates");
			_nextBtn7 = _walkthroughStates.FindById<ButtonNode>(@"nextBtn7");
			_nextBtn8 = _walkthroughStates.FindById<ButtonNode>(@"nextBtn8");
			_moreItemsitemsTxt = _moreItems.FindById<BitmapTextNode>(@"itemsTxt");
			// The same "itemsTxt" id gives a different node than _moreItemsitemsTxt, because the
			// search starts from _walkthroughStates.
			_walkthroughStatesitemsTxt = _walkthroughStates.FindById<RenderStatesNode>(@"itemsTxt");
			_simpleItemPlaceholder = _placeholderStates.FindById<ContainerNode>(@"simpleItemPlaceholder");
			_powerItemPlaceholder = _placeholderStates.FindById<ContainerNode>(@"powerItemPlaceholder");
			// This depends on the walkthrough itemsTxt node found just above.
			_itemsName = _walkthroughStatesitemsTxt.FindById<MultilineBitmapTextNode>(@"itemsName");
			_badgeNew = _indicationStates.FindById<ControlNode>(@"BadgeNew");
			_multiplierValue = _indicationStates.FindById<MultilineBitmapTextNode>(@"multiplierValue");
			// The base class runs only after every field has been assigned.
			base.InitializeComponents();
        }
    }

    /// <summary>
    /// The tooltip is built from an AbstractNode and loads its own tooltip scene file. Callers put
    /// content into TooltipPlaceholder and switch its visibility through four tooltip states.
    /// </summary>
    [SceneResource("CollectiblesCommon/LuckyItemPopup/tooltip.object")]
    public class LuckyItemTooltipUiControl : UiControl
    {
        public static class States
        {
            /// <summary> TooltipStates </summary>
            public const string TooltipOff = @"tooltipOff";
            /// <summary> TooltipStates </summary>
            public const string TooltipIntro = @"tooltipIntro";
            /// <summary> TooltipStates </summary>
            public const string TooltipStatic = @"tooltipStatic";
            /// <summary> TooltipStates </summary>
            public const string TooltipOutro = @"tooltipOutro";
        }
        protected ControlNode _tooltipStates;
        protected ContainerNode _tooltipPlaceholder;

        /// <summary>
        /// This is the container inside the tooltip states node where callers place the tooltip
        /// content.
        /// </summary>
        public ContainerNode TooltipPlaceholder => _tooltipPlaceholder;
        
        public LuckyItemTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// ShowTooltip sends the intro event and HideTooltip sends the outro event. The off and
        /// static states can only be reached through their own methods.
        /// </summary>
        public void ShowTooltip()
        {
            TooltipStates_TooltipIntro();
        }

        public void HideTooltip()
        {
            TooltipStates_TooltipOutro();
        }

        public void TooltipStates_TooltipOff()
        {
            _tooltipStates.StateMachine.SendEvent(States.TooltipOff);
        }
        public void TooltipStates_TooltipIntro()
        {
            _tooltipStates.StateMachine.SendEvent(States.TooltipIntro);
        }
        public void TooltipStates_TooltipStatic()
        {
            _tooltipStates.StateMachine.SendEvent(States.TooltipStatic);
        }
        public void TooltipStates_TooltipOutro()
        {
            _tooltipStates.StateMachine.SendEvent(States.TooltipOutro);
        }
        /// <summary>
        /// The placeholder is searched under _tooltipStates, so the states node must be found
        /// first. The base class is called only after both fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
			_tooltipStates = _sceneObject.FindById<ControlNode>(@"tooltipStates");
			_tooltipPlaceholder = _tooltipStates.FindById<ContainerNode>(@"tooltipPlaceholder");
			base.InitializeComponents();
        }
    }

    /// <summary>
    /// The tutorial is a popup with a Unit type argument. It needs only a page holder and a close
    /// button.
    /// </summary>
    [SceneResource("CollectiblesCommon/LuckyItemTutorial/scene.object")]
    public class LuckyItemTutorialUiControl : PopupV3Layout<Unit>
    {
        /// <summary> Triggers when close button clicked </summary>
        public event Action CloseBtnClick
        {
            // Like MainButtonClicked, this subscribes directly to the close button's Clicked
            // event. It needs InitializeComponents to have set _closeBtn first.
            add => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }
        protected ControlNode _pageHolder;
        protected ButtonNode _closeBtn;
        /// <summary>
        /// This table is separate from the reward popup's States table but holds the same "up"
        /// name.
        /// </summary>
        public static class States
        {
            public const string Up = @"up";
        }
        /// <summary>
        /// BackgroundHolder returns the page holder node, which is declared as a ControlNode and
        /// exposed as a ContainerNode.
        /// </summary>
        public ContainerNode BackgroundHolder => _pageHolder;
        
        public LuckyItemTutorialUiControl(ContainerNode node) : base(node)
        {
        }
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// Both nodes are found directly under the scene root, so their order does not matter. Both
        /// must be set before the base call.
        /// </summary>
        protected override void InitializeComponents()
        {
			_pageHolder = _sceneObject.FindById<ControlNode>(@"pageHolder");
			_closeBtn = _sceneObject.FindById<ButtonNode>(@"closeBtn");
			base.InitializeComponents();
        }
    }

}
