/*
 * Builds a how-to popup on top of LegionsHowToPopupBase. InitializeComponents walks the scene tree
 * from the contentMachine node down through nested containers to find the title, subtitle,
 * close-button parts, content list and scroll bar. OnInitialize then hands those nodes to
 * base-class properties before calling the base. Opening sends show to contentMachine, and an
 * event filter routes the end of that animation to the inherited OnStartAnimationFinished. Closing
 * first awaits the hide event on contentMachine and only then calls Close, while the
 * scroll-button, sound and close-button state machines are driven through their own event methods.
 */
using System;
using System.Threading;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [SceneResource("Legions2/HowToPopup/howToPopup.object")]
    public class Legions2HowToPopup : LegionsHowToPopupBase
    {
        /// <summary>
        /// These names serve several machines: default, show and hide go to contentMachine, up and
        /// down to scrollBtnStates (up also to btnClose), and stop and start to soundStates.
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

        #region Controls

        protected ControlNode _contentMachine;
        protected ContainerNode _redTrumpetHolder;
        protected ContainerNode _blueTrumpetHolder;
        protected RenderStatesNode _mainBgHolder;
        protected RenderStatesNode _bottomDecHolder;
        protected RenderStatesNode _topDecHolder;
        protected RenderStatesNode _contentHow;
        protected ButtonNode _btnClose;
        protected RenderStatesNode _timerHolder;
        protected MultilineBitmapTextNode _subTitle;
        protected BitmapTextNode _title;
        protected LinearLayoutGroupNode _contentHowHolder;
        protected ContainerNode _scrollBarVertical;
        protected ContainerNode _btnCloseRHolder;
        protected ContainerNode _btnClosePHolder;
        protected ContainerNode _btnCloseHHolder;
        protected ControlNode _scrollBtnStates;
        protected ControlNode _soundStates;
        protected ColorCorrectionNode _scrollBarContainer;
        protected NinePatchScrollBarNode _scrollBar;

        /// <summary>
        /// Only the decorative holders and the timer holder are exposed here; the remaining nodes
        /// reach shared code through the base-class properties set in OnInitialize.
        /// </summary>
        public ContainerNode RedTrumpetHolder => _redTrumpetHolder;

        public ContainerNode BlueTrumpetHolder => _blueTrumpetHolder;

        public RenderStatesNode MainBackgroundHolder => _mainBgHolder;

        public RenderStatesNode BottomDecHolder => _bottomDecHolder;

        public RenderStatesNode TopDecHolder => _topDecHolder;

        public RenderStatesNode TimerHolder => _timerHolder;

        #endregion

        #region ControlConstructors

        public Legions2HowToPopup(ContainerNode node) : base(node)
        {
        }

        #endregion

        /// <summary>
        /// Relies on InitializeComponents having filled every field, since each line copies a found
        /// node into a base-class property.
        /// </summary>
        protected override void OnInitialize()
        {
            ContentHolder = _contentHowHolder;
            BtnCloseRegularHolder = _btnCloseRHolder;
            BtnClosePressedHolder = _btnClosePHolder;
            BtnCloseHoverHolder = _btnCloseHHolder;

            TitleTextField = _title;
            SubTitleTextField = _subTitle;
            ScrollBar = _scrollBar;
            ScrollBarVertical = _scrollBarVertical;
            ButtonClose = _btnClose;

            // Clearing first leaves this filter as the only one on contentMachine, so a repeated
            // OnInitialize does not stack duplicate handlers, and any filters added earlier are
            // dropped.
            _contentMachine.EventFilters.Clear();
            // When contentMachine raises showAnimationHasEnded, the inherited
            // OnStartAnimationFinished is invoked.
            _contentMachine.EventFilters.Add(
                new EventFilterByEventName("showAnimationHasEnded", OnStartAnimationFinished));

            // The base call comes after the property assignments, so the base sees the nodes of
            // this scene.
            base.OnInitialize();
        }

        public override void ShowIntroAnimation()
        {
            ContentMachine_Show();
        }

        /// <summary>
        /// Close runs only after the task from posting hide completes; with
        /// default(CancellationToken) that wait cannot be cancelled.
        /// </summary>
        protected override async void OnCloseButtonClicked()
        {
            await _contentMachine.PostStateMachineEventAsync("hide", default(CancellationToken));

            Close();
        }

        #region StateMachines


        public void ContentMachine_Default() => _contentMachine.StateMachine.SendEvent("default");

        public void ContentMachine_Show() => _contentMachine.StateMachine.SendEvent("show");

        public void ContentMachine_Hide() => _contentMachine.StateMachine.SendEvent("hide");


        public void ScrollBtnStates_Up() => _scrollBtnStates.StateMachine.SendEvent("up");

        public void ScrollBtnStates_Down() => _scrollBtnStates.StateMachine.SendEvent("down");

        public void SoundStates_Stop() => _soundStates.StateMachine.SendEvent("stop");

        public void SoundStates_Start() => _soundStates.StateMachine.SendEvent("start");

        public void BtnClose_Up() => _btnClose.StateMachine.SendEvent("up");

        #endregion

        protected override void InitializeComponents()
        {
            // The lookups form a tree. contentMachine comes from the scene object, most nodes from
            // beneath contentMachine, and the rest from beneath contentHow, btnClose,
            // scrollBarVertical, scrollBtnStates and ScrollBarContainer in turn. Each parent must
            // therefore be assigned before its children are searched, and the order cannot be
            // shuffled.
            _contentMachine = _sceneObject.FindById<ControlNode>("contentMachine");

            _redTrumpetHolder = ((AbstractNode)_contentMachine).FindById<ContainerNode>("redTrumpetHolder");
            _blueTrumpetHolder = ((AbstractNode)_contentMachine).FindById<ContainerNode>("blueTrumpetHolder");
            _mainBgHolder = ((AbstractNode)_contentMachine).FindById<RenderStatesNode>("mainBgHolder");
            _bottomDecHolder = ((AbstractNode)_contentMachine).FindById<RenderStatesNode>("bottomDecHolder");
            _topDecHolder = ((AbstractNode)_contentMachine).FindById<RenderStatesNode>("topDecHolder");
            _contentHow = ((AbstractNode)_contentMachine).FindById<RenderStatesNode>("contentHow");
            _btnClose = ((AbstractNode)_contentMachine).FindById<ButtonNode>("btnClose");
            _timerHolder = ((AbstractNode)_contentMachine).FindById<RenderStatesNode>("timerHolder");
            _subTitle = ((AbstractNode)_contentMachine).FindById<MultilineBitmapTextNode>("subTitle");
            _title = ((AbstractNode)_contentMachine).FindById<BitmapTextNode>("title");

            _contentHowHolder = ((AbstractNode)_contentHow).FindById<LinearLayoutGroupNode>("contentHowHolder");

            // This id and the ScrollBarContainer and ScrollBar ids below are capitalized, unlike
            // the others, and are used exactly as written.
            _scrollBarVertical = ((AbstractNode)_contentHow).FindById<ContainerNode>("ScrollBarVertical");
            _btnCloseRHolder = ((AbstractNode)_btnClose).FindById<ContainerNode>("btnCloseRHolder");
            _btnClosePHolder = ((AbstractNode)_btnClose).FindById<ContainerNode>("btnClosePHolder");
            _btnCloseHHolder = ((AbstractNode)_btnClose).FindById<ContainerNode>("btnCloseHHolder");

            _scrollBtnStates = ((AbstractNode)_scrollBarVertical).FindById<ControlNode>("scrollBtnStates");
            _soundStates = ((AbstractNode)_scrollBarVertical).FindById<ControlNode>("soundStates");

            // The scroll bar sits two levels under scrollBtnStates inside a color correction node,
            // so it is reached through _scrollBarContainer.
            _scrollBarContainer = ((AbstractNode)_scrollBtnStates).FindById<ColorCorrectionNode>("ScrollBarContainer");

            _scrollBar = ((AbstractNode)_scrollBarContainer).FindById<NinePatchScrollBarNode>("ScrollBar");

            // The base call runs last, so it sees all the fields assigned above.
            base.InitializeComponents();
        }
    }
}
