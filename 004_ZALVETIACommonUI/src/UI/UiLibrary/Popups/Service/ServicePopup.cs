/*
 * The main service popup: a scrollable vertical list of option rows, plus a horizontal strip that
 * scrolls and is moved with left and right buttons. OnInitialize moves the content node out of its
 * place into a new scroll area inside the placeholder, empties it, and makes a vertical
 * LinearLayout its only child. AppendNewOption then adds each row to that layout, runs the layout
 * again and resizes the scroll content. TimeScaleInitialize wraps a given layout in its own scroll
 * area and connects the arrow buttons to step through it. The reset button closes the popup with
 * ResetApp, and SetMachineMode changes the title and hides the reset button and the navigator.
 */
using Monosyne.Ext.Layouts;
using Monosyne.Scene.Widgets;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Monosyne.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    [SceneResourceAttribute("Dev/Popups/Service/servicePopup.object", AsyncStates.NeedOpenAsync)]
    [NotUniquePerMoment(2)]
    public class ServicePopup : PopupV3<ServicePopupResult>, IServicePopup

    {
        /// <summary>
        /// Holds every option row; created in ContentButtonsInitialize and disposed in Dispose.
        /// </summary>
        private LinearLayout _verticalLayout;
        /// <summary>
        /// Set only by TimeScaleInitialize, the same call that adds the arrow handlers that use it.
        /// </summary>
        private ScrollMoveNavigatorV3 _scrollMoveNavigator;
        private ScrollAreaNode _contentScrollArea;
        protected ButtonNode _closeBtn;
        protected ButtonNode _resetButton;
        protected ControlNode _contentPlaceholder;
        protected ControlNode _controlNavigator;
        protected BitmapTextNode _titleText;
        protected BitmapTextNode _btnName;
        protected ControlNode _content;
        protected ControlNode _checkboxPholder;
        protected ButtonNode _rightBtn;
        protected ButtonNode _leftBtn;
        
        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.default_orientation;

        public ServicePopup(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ContentButtonsInitialize();
            _resetButton.Clicked += () => { Close(ServicePopupResult.ResetApp); };
        }

        private void ContentButtonsInitialize()
        {

            // The scroll area uses the content node's original size as its viewport, while its
            // touch area matches the placeholder's size.
            _contentScrollArea = new ScrollAreaNode(Game, _content.BoundingRect.Size());
            _contentScrollArea.TouchableArea = new Monosyne.Rectangle(_contentPlaceholder.BoundingRect.Size());
            // The content node leaves its current parent before the scroll area takes it, and the
            // scroll area is then placed inside the placeholder.
            _content.Parent.RemoveChild(_content);
            _contentScrollArea.AddContent(_content);
            _contentPlaceholder.AddChild(_contentScrollArea);
            _verticalLayout = new LinearLayout(Game);
            // Children that came from the scene are removed, so the vertical layout becomes the
            // content node's only child.
            _content.RemoveAllChildren();
            _content.AddChild(_verticalLayout);
        }

        public void TimeScaleInitialize(LinearLayout timeScaleLayout)
        {
            var contentForTimeScaleScrollNode = new ScrollAreaNode(Game, timeScaleLayout.BoundingRect.Size());
            contentForTimeScaleScrollNode.AddContent(timeScaleLayout);
            // The placeholder keeps its width and takes its height from the strip layout.
            _checkboxPholder.BoundingRect = new Monosyne.Rectangle(new Monosyne.Size(_checkboxPholder.WidthInPixels,
                timeScaleLayout.HeightInPixels));
            _checkboxPholder.AddChild(contentForTimeScaleScrollNode);
            // The navigator's step is the first child's width with zero height; for a first child
            // 120 pixels wide the step is 120 by 0. The layout needs at least one child here.
            var h =  new Monosyne.Size(timeScaleLayout.Children[0].BoundingRect.Width, 0);
            _scrollMoveNavigator = new ScrollMoveNavigatorV3(contentForTimeScaleScrollNode, h);
                

            // These handlers are added on each call and use the navigator field this call has just
            // set.
            _rightBtn.Clicked += () => { _scrollMoveNavigator.GoToNext(ScrollMoveType.None); };
            _leftBtn.Clicked += () => { _scrollMoveNavigator.GoToPrevious(ScrollMoveType.None); };
        }

        public void AppendNewOption(LinearLayout linearLayout)
        {
            _verticalLayout.Add(linearLayout);
            // Layout runs again after each add, so the bounding rect includes the new row before
            // the scroll content size is copied from it.
            _verticalLayout.Layout();
            _contentScrollArea.ContentSize = new Monosyne.Size(_verticalLayout.BoundingRect.Width, _verticalLayout.BoundingRect.Height);
        }

        protected override void Dispose(bool isDisposing)
        {
  
            // The null check covers disposal before OnInitialize has created the layout.
            _verticalLayout?.Dispose();
            base.Dispose(isDisposing);
        }

        public void SetMachineMode(string title)
        {
            _titleText.TextRenderer.Text = title;

            // The arrow buttons and the strip placeholder are found inside the navigator node, so
            // they are hidden along with it.
            _resetButton.Hidden = true;
            _controlNavigator.Hidden = true;
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void ResetButton_Up()
        {
            _resetButton.StateMachine.SendEvent(States.Up);
        }

        public void ResetButton_Dis()
        {
            _resetButton.StateMachine.SendEvent(States.Dis);
        }

        public void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent(States.Up);
        }

        public void LeftBtn_Up()
        {
            _leftBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _resetButton = _sceneObject.FindById<ButtonNode>("ResetButton");
            _contentPlaceholder = _sceneObject.FindById<ControlNode>("contentPlaceholder");
            _controlNavigator = _sceneObject.FindById<ControlNode>("controlNavigator");
            _titleText = _sceneObject.FindById<BitmapTextNode>("TitleText");
            _btnName = _resetButton.FindById<BitmapTextNode>("BtnName");
            _content = _contentPlaceholder.FindById<ControlNode>("content");
            // The strip placeholder and both arrows are looked up under controlNavigator, not in
            // the whole scene object.
            _checkboxPholder = _controlNavigator.FindById<ControlNode>("checkboxPholder");
            _rightBtn = _controlNavigator.FindById<ButtonNode>("rightBtn");
            _leftBtn = _controlNavigator.FindById<ButtonNode>("leftBtn");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }
    }
}
