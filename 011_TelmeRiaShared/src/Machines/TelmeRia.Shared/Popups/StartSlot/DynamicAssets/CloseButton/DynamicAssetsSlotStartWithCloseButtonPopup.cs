/*
 * Binds the close-button start-slot layout, loaded from its scene resource, to code. It finds the
 * background and close-button nodes by id, lets callers swap in downloaded sprites for both, and
 * exposes the close button's click as an event. The lookups in InitializeComponents must run
 * before any setter or the event accessor is used, because those read the fields it fills.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using System;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicAssets.CloseButton
{
    [SceneResource("SlotStartPopup/Popups/startSlot_close_button.object", AsyncStates.Typed)]
    public class DynamicAssetsSlotStartWithCloseButtonPopup : BaseDynamicAssetsSlotStartPopup
    {
        protected LinearLayoutGroupNode _background_holder;
        protected ButtonNode _closeBtn_holder;

        protected ControlNode _controlNode_background;
        protected ControlNode _controlNode_closeBtn;

        protected SpriteNode _background;
        protected SpriteNode _closeBtn;

        public DynamicAssetsSlotStartWithCloseButtonPopup(ContainerNode node) : base(node)
        { }

        /// <summary>
        /// The control node is cast to ContainerNode, so the cast throws if the scene supplies a
        /// control that is not one.
        /// </summary>
        public void SetBackgroundImage(SpriteNode imageNode)
        {
            ((ContainerNode) _controlNode_background).SetImageWithLinearLayout(imageNode);
        }

        public void SetCloseButtonImage(SpriteNode imageNode)
        {
            ((ContainerNode) _controlNode_closeBtn).SetImageWithLinearLayout(imageNode);
        }

        public event Action CloseButtonPressed
        {
            add => _closeBtn_holder.Clicked += value;
            remove => _closeBtn_holder.Clicked -= value;
        }

        public void CloseBtnHolder_Up()
        {
            _closeBtn_holder.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Each lookup searches under the node found in the step before, so the scene must nest
        /// holder, control node and sprite in that order. All fields are set before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _background_holder = _sceneObject.FindById<LinearLayoutGroupNode>("background_holder");
            _closeBtn_holder = _sceneObject.FindById<ButtonNode>("closeBtn_holder");
            
            _controlNode_background = _background_holder.FindById<ControlNode>("controlNode_background");
            _controlNode_closeBtn = _closeBtn_holder.FindById<ControlNode>("controlNode_closeBtn");
            
            _background = _controlNode_background.FindById<SpriteNode>("background");
            _closeBtn = _controlNode_closeBtn.FindById<SpriteNode>("closeBtn");
            
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
