/*
 * Binds the group page scene to code. InitializeComponents looks up the content holder, swipe
 * area, arrow buttons, item counter and transition sound node by id, and OnInitialize then turns
 * arrow clicks into the PrevGroupClicked and NextGroupClicked callbacks. The remaining methods
 * write the counter text or push named events into the state machines of the buttons and the sound
 * node.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages
{
    [DynamicSceneResource("{RomanRiddle}/GroupPages/groupScene.object")]
    public class DynamicGroupSceneUiControl : LayoutUiControl, IAlbumGroupSceneUiControl
    {
        public static class States
        {
            public const string Up = "up";
            public const string SoundStop = "sound_stop";
            public const string SoundPlay = "sound_play";
        }
        #region Nodes

        protected BoundsLayoutElementNode _groupContentHolder;
        protected WidgetNode _swipeArea;
        protected ButtonNode _rightBtn;
        protected ButtonNode _leftBtn;
        protected BitmapTextNode _itemsCounter;
        protected ControlNode _transitionSound;

        #endregion

        public ContainerNode ContentHolder => _groupContentHolder;
        public WidgetNode SwipeArea => _swipeArea;
        public Action NextGroupClicked { get; set; }
        public Action PrevGroupClicked { get; set; }

        public DynamicGroupSceneUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lambdas read the callback properties at click time, so a handler assigned or
            // replaced after initialization is still the one invoked, and a null callback makes
            // the click do nothing.
            _leftBtn.Clicked += () => { PrevGroupClicked?.Invoke(); };
            _rightBtn.Clicked += () => { NextGroupClicked?.Invoke(); };
        }
        public void UpdateIndicators(List<int> groupIds)
        {
        }

        public void CheckForCurrentGroupSets(int groupId)
        {
        }

        public void UpdateItemsAmount(int itemsAmount, int collectedItemsAmount)
        {
            // The collected count comes first: 3 collected out of 10 shows as "3/10".
            _itemsCounter.TextRenderer.Text = $"{collectedItemsAmount}/{itemsAmount}";
        }

        /// <summary>
        /// The literals sent here equal the values in States, so renaming a state in the scene
        /// means updating both places.
        /// </summary>
        public void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent("up");
        }

        public void LeftBtn_Up()
        {
            _leftBtn.StateMachine.SendEvent("up");
        }

        public void TransitionSound_SoundStop()
        {
            _transitionSound.StateMachine.SendEvent("sound_stop");
        }

        public void TransitionSound_SoundPlay()
        {
            _transitionSound.StateMachine.SendEvent("sound_play");
        }

        /// <summary>
        /// OnInitialize subscribes to _leftBtn and _rightBtn, so these lookups must succeed before
        /// it runs; each id must match a node id in the scene resource named in the class
        /// attribute.
        /// </summary>
        protected override void InitializeComponents()
        {
            _groupContentHolder = _sceneObject.FindById<BoundsLayoutElementNode>("groupContentHolder");
            _swipeArea = _sceneObject.FindById<WidgetNode>("swipeArea");
            _rightBtn = _sceneObject.FindById<ButtonNode>("rightBtn");
            _leftBtn = _sceneObject.FindById<ButtonNode>("leftBtn");
            _itemsCounter = _sceneObject.FindById<BitmapTextNode>("itemsCounter");
            _transitionSound = _sceneObject.FindById<ControlNode>("transitionSound");
            base.InitializeComponents();
        }
    }
}
