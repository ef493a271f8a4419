/*
 * Gallery popup with a horizontally scrolling row of items and a row of page dots.
 * InitializeComponents looks up the named nodes under the back and popup controls. OnInitialize
 * then wraps the items layout and the paginator layout in two new ScrollAreaNode instances and
 * forwards arrow, info and background clicks. Callers hook scroll behaviors with
 * SetScrollBehaviors, then fill the rows with InsertItem and InsertDots, and each insert resizes
 * its scroll content. The remaining methods send named events to the arrows, sounds and effects.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    [SceneResource("SkinSpinBooster/galleryPopup/galleryPopup.object", AsyncStates.Preload)]
    public class SpinGalleryUiControl : PopupV3Layout<Unit>, ILayoutContentArea, IScrollableContentArea
    {
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Inactive = "inactive";
            public const string Active = "active";
            public const string Disable = "disable";
            public const string Empty = "empty";
            public const string ShowEffect = "showEffect";
            public const string Default = "default";
            public const string Anim = "anim";
            public const string Play = "play";
            public const string Stop = "stop";
            public const string StopSwipe = "stopSwipe";
            public const string PlaySwipe = "playSwipe";
        }

        protected ControlNode _back;

        protected ControlNode _popup;

        protected ButtonNode _fakeBtn;

        protected ButtonNode _closeBtn;

        protected ContainerNode _paginatorContentHolder;

        protected LinearLayoutGroupNode _paginatorLayout;

        protected LinearLayoutGroupNode _itemsLayout;

        protected ControlNode _contentHolder;

        protected ControlNode _arrowLeft;

        protected ControlNode _arrowRight;

        protected RenderStatesNode _mainTitle;

        protected ContainerNode _dotTemplate;

        protected ContainerNode _itemTemplate;

        protected ButtonNode _infoButton;

        protected ControlNode _statesEffect;

        protected ControlNode _soundBG;

        protected ControlNode _soundSwipe;

        protected MultilineBitmapTextNode _mainTxt;

        protected ControlNode _effect;

        protected ButtonNode _arrowLeftarrow;

        protected ButtonNode _arrowRightarrow;

        protected ContainerNode _stars;

        /// <summary>
        /// The content X offset stored after the last reported scroll. Each new offset is compared
        /// with it to tell the direction.
        /// </summary>
        private float _prevOffset;

        /// <summary>
        /// Widths come from the template nodes, not from inserted elements. Content size therefore
        /// follows the template width times the number of children.
        /// </summary>
        public int SingleItemWidth => _itemTemplate.BoundingRect.Width;

        public int SingleDotWidth => _dotTemplate.BoundingRect.Width;

        public ContainerNode ContentHolder => _contentHolder;
        public ScrollAreaNode ContentScrollNode { get; private set; }
        /// <summary>
        /// The number of items that fit is rounded half away from zero. A 1000-wide holder with
        /// 400-wide items gives 2.5, which becomes 3.
        /// </summary>
        public int ItemsInScroll => (int) Math.Round(
            ContentHolder.BoundingRect.Width/ (double)SingleItemWidth, 
            MidpointRounding.AwayFromZero);

        public ContainerNode DotsHolder => _paginatorContentHolder;
        public ScrollAreaNode DotsScrollNode { get; private set; }
        /// <summary>
        /// The same rounding for dots. UpdateDotsScrollNode compares the dot count with this to
        /// decide whether to centre the row.
        /// </summary>
        public int DotsInScroll => (int)Math.Round
            (DotsHolder.BoundingRect.Width/ (double)SingleDotWidth,
                MidpointRounding.AwayFromZero);

        /// <summary>
        /// The two finished events fire only once SetScrollBehaviors has hooked the behaviors.
        /// OnContentScrolled passes true when the offset moved to a smaller X.
        /// </summary>
        public event Action OnScrollFinished;
        public event Action OnScrollToFinished;
        public event Action<bool> OnContentScrolled;

        public event Action OnLeftButtonClicked;
        public event Action OnRightButtonClicked;
        public event Action OnInfoButtonClicked;

        public SpinGalleryUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both scroll nodes are created here, so they stay null until OnInitialize runs.
            // InsertItem or InsertDots called before then would throw.
            CreateContentScrollNode();
            CreateDotsScrollNode();

            _arrowLeftarrow.Clicked += () => OnLeftButtonClicked?.Invoke();
            _arrowRightarrow.Clicked += () => OnRightButtonClicked?.Invoke();
            _infoButton.Clicked += () => OnInfoButtonClicked?.Invoke();

            // The background's fake button uses the inherited Close as its click handler.
            _fakeBtn.Clicked += Close;
        }

        /// <summary>
        /// The items layout is removed from its scene parent and added as scroll content, and the
        /// scroll node then goes into ContentHolder. If the parent is not a ContainerNode, the
        /// as-cast yields null and RemoveChild throws.
        /// </summary>
        private void CreateContentScrollNode()
        {
            ContentScrollNode = new ScrollAreaNode(Game);
            ContentScrollNode.Scroll += vector =>
            {
                // Changes under 0.1 are ignored. With a previous offset of 100, a new X of 100.05
                // raises nothing, while 90 raises OnContentScrolled(true).
                if (Math.Abs(vector.X - _prevOffset) < 0.1)
                    return;

                OnContentScrolled?.Invoke(vector.X< _prevOffset);
                // The next baseline is read back from ContentOffset.X rather than taken from
                // vector.
                _prevOffset = ContentScrollNode.ContentOffset.X;
            };

            (_itemsLayout.Parent as ContainerNode).RemoveChild(_itemsLayout);
            ContentScrollNode.AddContent(_itemsLayout);
            // The layout bounds are copied from ContentSize only once, here. UpdateScrollNode
            // later changes ContentSize but leaves these bounds as they were.
            _itemsLayout.BoundingRect.Width = ContentScrollNode.ContentSize.Width;
            _itemsLayout.BoundingRect.Height = ContentScrollNode.ContentSize.Height;
            ContentHolder.AddChild(ContentScrollNode);
        }

        /// <summary>
        /// The paginator layout is moved into its own scroll node the same way as the items. That
        /// node sits in _paginatorContentHolder.
        /// </summary>
        private void CreateDotsScrollNode()
        {
            DotsScrollNode = new ScrollAreaNode(Game);
            // An empty touchable area gives the dots scroll node no region that receives touches.
            DotsScrollNode.TouchableArea = Rectangle.Empty;

            (_paginatorLayout.Parent as ContainerNode).RemoveChild(_paginatorLayout);
            DotsScrollNode.AddContent(_paginatorLayout);
            _paginatorLayout.BoundingRect.Width = DotsScrollNode.ContentSize.Width;
            _paginatorLayout.BoundingRect.Height = DotsScrollNode.ContentSize.Height;
            _paginatorContentHolder.AddChild(DotsScrollNode);
        }

        /// <summary>
        /// Each call subscribes new handlers to the given behaviors. Calling it twice with the same
        /// objects raises each finished event twice.
        /// </summary>
        public void SetScrollBehaviors(ScrollBehavior scrollBehavior, ScrollToBehavior scrollToBehavior)
        {
            ContentScrollNode.ScrollBehaviour = scrollBehavior;
            ContentScrollNode.ScrollBehaviour.ScrollFinished += () => OnScrollFinished?.Invoke();
            ContentScrollNode.ScrollToBehaviour = scrollToBehavior;
            ContentScrollNode.ScrollToBehaviour.ScrollFinished += () => OnScrollToFinished?.Invoke();
        }

        private void UpdateScrollNode()
        {
            // Height is 0, and width is template width times item count: 5 items of 300 gives
            // 1500.
            ContentScrollNode.ContentSize = new Size(SingleItemWidth * _itemsLayout.Children.Count, 0);
        }

        private void UpdateDotsScrollNode(int dotWidth)
        {
            DotsScrollNode.ContentSize = new Size(dotWidth * _paginatorLayout.Children.Count, 0);
            // When fewer dots exist than fit, the row is shifted right by half the free space.
            // With a 200-wide holder and 20-wide dots, 10 fit; 4 dots use 80, leaving 120 free, so
            // PositionX becomes 60.
            if (_paginatorLayout.Children.Count < DotsInScroll)
            {
                var free = DotsHolder.BoundingRect.Width - (dotWidth * _paginatorLayout.Children.Count);
                _paginatorLayout.TransformModel.PositionX = free / 2f;
            }
        }

        public void InsertItem(LayoutElementUiControl item)
        {
            _itemsLayout.AddLayoutElementAsChild(item);
            UpdateScrollNode();
        }

        public void InsertDots(IList<SkinSpinGalleryDotUiControl> dots)
        {
            // The width of the last dot in the list is used for all dots. An empty list leaves it
            // 0, which makes the content width 0.
            var dotWidth = 0;
            foreach (var dot in dots)
            {
                dotWidth = dot.Width;
                _paginatorLayout.AddLayoutElementAsChild(dot);
            }

            UpdateDotsScrollNode(dotWidth);

            // The count covers every dot inserted so far, not only this call's. One dot or none
            // hides the paginator.
            if (_paginatorLayout.Children.Count <= 1)
                _paginatorContentHolder.Visible = false;
            else
                _paginatorContentHolder.Visible = true;
        }

        public void SetTitle(string title) => _mainTxt.TextRenderer.Text = title;

        /// <summary>
        /// Next and previous are toggled by sending active or inactive to the arrow containers, not
        /// to the arrow buttons inside them.
        /// </summary>
        public void EnableNextButton() => ArrowRight_Active();
        public void DisableNextButton() => ArrowRight_Inactive();

        public void EnablePreviousButton() => ArrowLeft_Active();
        public void DisablePreviousButton() => ArrowLeft_Inactive();

        public void PlaySound() => SoundBG_Play();
        public void StopSound() => SoundBG_Stop();

        public void PlaySoundScroll() => SoundSwipe_PlaySwipe();
        public void StopSoundScroll() => SoundSwipe_StopSwipe();

        public void PlayParticlesAnimation() => StatesEffect_ShowEffect(); 

        /// <summary>
        /// Each sender passes the matching States name as a literal string to one node's state
        /// machine.
        /// </summary>
        public void Back_Show() => _back.StateMachine.SendEvent("show");
        public void Back_Hide() => _back.StateMachine.SendEvent("hide");
        public void FakeBtn_Up() => _fakeBtn.StateMachine.SendEvent("up");

        public void Popup_Show() => _popup.StateMachine.SendEvent("show");
        public void Popup_Hide() => _popup.StateMachine.SendEvent("hide");
        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent("up");

        public void ArrowLeft_Inactive() => _arrowLeft.StateMachine.SendEvent("inactive");
        public void ArrowLeft_Active() => _arrowLeft.StateMachine.SendEvent("active");
        public void ArrowLeftarrow_Up() => _arrowLeftarrow.StateMachine.SendEvent("up");
        public void ArrowLeftarrow_Disable() => _arrowLeftarrow.StateMachine.SendEvent("disable");

        public void ArrowRight_Inactive() => _arrowRight.StateMachine.SendEvent("inactive");
        public void ArrowRight_Active() => _arrowRight.StateMachine.SendEvent("active");
        public void ArrowRightarrow_Up() => _arrowRightarrow.StateMachine.SendEvent("up");
        public void ArrowRightarrow_Disable() => _arrowRightarrow.StateMachine.SendEvent("disable");

        public void InfoButton_Up() => _infoButton.StateMachine.SendEvent("up");

        public void StatesEffect_Empty() => _statesEffect.StateMachine.SendEvent("empty");
        public void StatesEffect_ShowEffect() => _statesEffect.StateMachine.SendEvent("showEffect");
        public void Effect_Default() => _effect.StateMachine.SendEvent("default");
        public void Effect_Anim() => _effect.StateMachine.SendEvent("anim");

        public void SoundBG_Play() => _soundBG.StateMachine.SendEvent("play");
        public void SoundBG_Stop() => _soundBG.StateMachine.SendEvent("stop");

        public void SoundSwipe_StopSwipe() => _soundSwipe.StateMachine.SendEvent("stopSwipe");
        public void SoundSwipe_PlaySwipe() => _soundSwipe.StateMachine.SendEvent("playSwipe");
        protected override void InitializeComponents()
        {
            // Lookups run parent-first: fakeBtn under back, most nodes under popup, mainTxt under
            // mainTitle, effect under statesEffect, and stars under effect.
            _back = _sceneObject.FindById<ControlNode>("back");
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _fakeBtn = _back.FindById<ButtonNode>("fakeBtn");
            _closeBtn = _popup.FindById<ButtonNode>("CloseBtn");
            _paginatorContentHolder = _popup.FindById<ContainerNode>("paginatorContentHolder");
            _paginatorLayout = _popup.FindById<LinearLayoutGroupNode>("paginatorLayout");
            _itemsLayout = _popup.FindById<LinearLayoutGroupNode>("itemsLayout");
            _contentHolder = _popup.FindById<ControlNode>("contentHolder");
            _arrowLeft = _popup.FindById<ControlNode>("arrowLeft");
            _arrowRight = _popup.FindById<ControlNode>("arrowRight");
            _mainTitle = _popup.FindById<RenderStatesNode>("mainTitle");
            _dotTemplate = _popup.FindById<ContainerNode>("dotTemplate");
            _itemTemplate = _popup.FindById<ContainerNode>("itemTemplate");
            _infoButton = _popup.FindById<ButtonNode>("infoButton");
            _statesEffect = _popup.FindById<ControlNode>("statesEffect");
            _soundBG = _popup.FindById<ControlNode>("soundBG");
            _soundSwipe = _popup.FindById<ControlNode>("soundSwipe");
            _mainTxt = _mainTitle.FindById<MultilineBitmapTextNode>("mainTxt");
            _effect = _statesEffect.FindById<ControlNode>("effect");
            // Both arrow buttons have the id "arrow". They are told apart only by which arrow
            // container is searched.
            _arrowLeftarrow = _arrowLeft.FindById<ButtonNode>("arrow");
            _arrowRightarrow = _arrowRight.FindById<ButtonNode>("arrow");
            _stars = _effect.FindById<ContainerNode>("stars");

            base.InitializeComponents();
        }

    }
}
