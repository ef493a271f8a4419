/*
 * Builds the final rewards popup: a framed panel with decorations, a flag counter, a close button
 * and a scrolling list of rows. InitializeComponents finds every node by id, starting from the
 * content machine. OnInitialize then empties the list's parent and puts a new ScrollAreaNode there
 * that holds the list and uses the scene's nine-patch scroll bar. Once rows are in place,
 * UpdateScrollArea sizes the scroll range and shows the scroll bar only above five rows. Showing
 * and hiding go through the content machine, synchronously or, for CloseAsync, as an awaitable
 * posted event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Rendering;
using Monosyne.Scene.Core;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Legions.Banner
{
    [SceneResource("Legions/FinalRewards/finalRewards.object")]
    public class LegionsFinalPrizePopup : PopupV3Layout<Unit>
    {
        #region States

        /// <summary>
        /// Event names for the content machine (Default, Show, Hide), scroll button machine (Up,
        /// Down), sound machine (Stop, Start) and close button (Up).
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Down = "down";
            public const string Stop = "stop";
            public const string Start = "start";
        }

        /// <summary>
        /// Row count above which the vertical scroll bar is shown; at five or fewer it stays
        /// hidden.
        /// </summary>
        private const Int32 VisibleElementsCount = 5;

        /// <summary>
        /// Created in OnInitialize rather than found in the scene, so it is null until then.
        /// </summary>
        private ScrollAreaNode _scrollArea;

        #endregion

        #region Init

        /// <summary>
        /// Holders exposed for outside content; several return RenderStatesNode fields through
        /// ContainerNode-typed properties, and ContentHolder is the list layout that the scroll
        /// area wraps.
        /// </summary>
        public LinearLayoutGroupNode ContentHolder => _contentHowHolder;
        public ContainerNode BottomDecorationHolder => _bottomDecHolder;
        public ContainerNode TopDecorationHolder => _topDecHolder;
        public ContainerNode BackgroundHolder => _mainBgHolder;
        public ContainerNode ButtonHoverHolder => _btnCloseHHolder;
        public ContainerNode ButtonRegularHolder => _btnCloseRHolder;
        public ContainerNode ButtonPressedHolder => _btnClosePHolder;
        public ContainerNode TitleHolder => _textHolder;
        public ContainerNode FlagHolder => _flagHolder;
        public ContainerNode ChestHolder => _chestHolder;
        public ContainerNode LeftDecorationHolder => _blueTrumpetHolder;
        public ContainerNode RightDecorationHolder => _redTrumpetHolder;

        protected ControlNode _contentMachine;
        #region Content Holder

        protected ContainerNode _redTrumpetHolder;
        protected ContainerNode _blueTrumpetHolder;

        protected RenderStatesNode _mainBgHolder;
        protected RenderStatesNode _bottomDecHolder;
        protected RenderStatesNode _topDecHolder;
        protected RenderStatesNode _contentHow;

        protected ButtonNode _btnClose;

        protected ContainerNode _chestHolder;


        protected LinearLayoutGroupNode _textContainer;
        protected RenderStatesNode _textHolder;


        protected LinearLayoutGroupNode _contentHowHolder;
        protected ContainerNode _scrollBarVertical;

        protected ContainerNode _btnCloseRHolder;
        protected ContainerNode _btnClosePHolder;
        protected ContainerNode _btnCloseHHolder;
        protected ContainerNode _flagHolder;

        protected BitmapTextNode _flagsAmount;

        protected ControlNode _scrollBtnStates;
        protected ControlNode _soundStates;
        protected ColorCorrectionNode _scrollBarContainer;
        protected NinePatchScrollBarNode _scrollBar;

        #endregion


        /// <summary>
        /// Subscribing adds the handler directly to the close button's Clicked, so _btnClose must
        /// be resolved before anyone subscribes.
        /// </summary>
        public event Action CloseButtonClicked
        {
            add => _btnClose.Clicked += value;
            remove => _btnClose.Clicked -= value;
        }

        #endregion

        public LegionsFinalPrizePopup(ContainerNode node) : base(node)
        {
        }

        #region Overrides of UiControl

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The scroll area starts with an empty size; its content size is set later by
            // UpdateScrollArea.
            _scrollArea = new ScrollAreaNode(Game, Size.Empty);
            // All children of the list's parent are removed, the list included, and the list is
            // then re-hosted inside the scroll area, which becomes a child of that parent.
            var content = (ContainerNode) ContentHolder.Parent;
            content.RemoveAllChildren();

            _scrollArea.AddContent(ContentHolder);
            // Reuses the nine-patch bar found in InitializeComponents as the vertical bar rather
            // than creating a new one.
            _scrollArea.VerticalBar = _scrollBar;
            content.AddChild(_scrollArea);
        }

        #endregion

        #region Methods

        public void Show()
        {
            ContentMachine_Show();
        }

        public void UpdateScrollArea(int elementsCount)
        {
            // Reads the layout's root element info; its minimum height is the height the rows
            // need.
            ContentHolder.AbstractLayoutGroup.GetElementInfo(out var root);
            
            // Scroll range is the overflow only: rows needing 900 in a holder 600 high give 300,
            // while rows needing 500 give 0 and nothing scrolls.
            var extendHeightContent = root.Height.MinimumSize > ContentHolder.BoundingRect.Height ? (root.Height.MinimumSize - ContentHolder.BoundingRect.Height) : 0;

            // The width is 0, and only the overflow height is passed as content size.
            _scrollArea.ContentSize = new Size(0, extendHeightContent);

            // The touch area matches the holder's visible size placed at the origin, not the full
            // content height.
            _scrollArea.TouchableArea = new Rectangle(ContentHolder.BoundingRect.Size());
            // Visibility follows the caller's count, not the measured overflow: 6 rows show the
            // bar and 5 hide it whatever their height.
            _scrollBarVertical.Visible = elementsCount > VisibleElementsCount;
        }

        public void SetTargetAmount(long target)
        {
            _flagsAmount.TextRenderer.Text = target.ToCommaSeparatedString();
        }

        /// <summary>
        /// Posts Hide and returns its task, unlike ContentMachine_Hide, which sends the same event
        /// synchronously.
        /// </summary>
        public Task CloseAsync(CancellationToken token)
        {
            return _contentMachine.PostStateMachineEventAsync(States.Hide, token);
        }

        public void ContentMachine_Default()
        {
            _contentMachine.StateMachine.SendEvent(States.Default);
        }

        public void ContentMachine_Show()
        {
            _contentMachine.StateMachine.SendEvent(States.Show);
        }

        public void ContentMachine_Hide()
        {
            _contentMachine.StateMachine.SendEvent(States.Hide);
        }

        public void ScrollBtnStates_Up()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Up);
        }

        public void ScrollBtnStates_Down()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Down);
        }

        public void SoundStates_Stop()
        {
            _soundStates.StateMachine.SendEvent(States.Stop);
        }

        public void SoundStates_Start()
        {
            _soundStates.StateMachine.SendEvent(States.Start);
        }

        public void BtnClose_Up()
        {
            _btnClose.StateMachine.SendEvent(States.Up);
        }

        #endregion

        #region Overrides of BaseScreen

        protected override void InitializeComponents()
        {
            // Most nodes are searched under the content machine; the list and scroll bar container
            // sit under contentHow, close holders under the button, flag nodes under the text
            // container, and scroll parts down the scroll bar chain, so parents are resolved
            // first.
            _contentMachine = _sceneObject.FindById<ControlNode>("contentMachine");
            _redTrumpetHolder = _contentMachine.FindById<ContainerNode>("redTrumpetHolder");
            _blueTrumpetHolder = _contentMachine.FindById<ContainerNode>("blueTrumpetHolder");
            _mainBgHolder = _contentMachine.FindById<RenderStatesNode>("mainBgHolder");
            _bottomDecHolder = _contentMachine.FindById<RenderStatesNode>("bottomDecHolder");
            _topDecHolder = _contentMachine.FindById<RenderStatesNode>("topDecHolder");
            _contentHow = _contentMachine.FindById<RenderStatesNode>("contentHow");
            _btnClose = _contentMachine.FindById<ButtonNode>("btnClose");
            _chestHolder = _contentMachine.FindById<ContainerNode>("chestHolder");
            _textContainer = _contentMachine.FindById<LinearLayoutGroupNode>("textContainer");
            _textHolder = _contentMachine.FindById<RenderStatesNode>("textHolder");
            _contentHowHolder = _contentHow.FindById<LinearLayoutGroupNode>("contentHowHolder");
            _scrollBarVertical = _contentHow.FindById<ContainerNode>("ScrollBarVertical");
            _btnCloseRHolder = _btnClose.FindById<ContainerNode>("btnCloseRHolder");
            _btnClosePHolder = _btnClose.FindById<ContainerNode>("btnClosePHolder");
            _btnCloseHHolder = _btnClose.FindById<ContainerNode>("btnCloseHHolder");
            _flagHolder = _textContainer.FindById<ContainerNode>("flagHolder");
            _flagsAmount = _textContainer.FindById<BitmapTextNode>("flagsAmount");
            _scrollBtnStates = _scrollBarVertical.FindById<ControlNode>("scrollBtnStates");
            _soundStates = _scrollBarVertical.FindById<ControlNode>("soundStates");
            _scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
            _scrollBar = _scrollBarContainer.FindById<NinePatchScrollBarNode>("ScrollBar");

            base.InitializeComponents();
        }

        #endregion
    }
}
