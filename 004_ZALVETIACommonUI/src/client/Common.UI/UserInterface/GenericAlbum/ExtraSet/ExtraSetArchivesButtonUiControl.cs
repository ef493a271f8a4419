/*
 * Wraps the archive button widget scene. A state node turns the whole button on or off, and the
 * inner mini-game button reports clicks. A second state node switches the button's icon between
 * animated and static, and a placeholder hosts a timer. Callers subscribe to OnClicked, attach a
 * timer control to TimerHolder, and switch visibility with ShowButton and HideButton.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet
{
    [SceneResource("ExtraSet/WidgetButtons/archiveBtn.object")]
    public class ExtraSetArchivesButtonUiControl : UiControl
    {
        /// <summary>
        /// Handlers are forwarded straight to _miniGameBtn, so subscribing before
        /// InitializeComponents has assigned that node fails.
        /// </summary>
        public event Action OnClicked
        {
            add => _miniGameBtn.Clicked += value;
            remove => _miniGameBtn.Clicked -= value;
        }
        
        #region Protected and private components declarations
        protected ControlNode _archiveBtnStates;  // archiveBtnOn, archiveBtnOff, up
        protected ButtonNode _miniGameBtn;
        protected ContainerNode _timerPlaceholder;
        protected ControlNode _miniGameIconStates;  // anim, static
        #endregion

        public ContainerNode TimerHolder => _timerPlaceholder;
        
        #region Constructors
        public ExtraSetArchivesButtonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        #endregion

        /// <summary>
        /// Always turns the button on. With isStaticButton true it also sets the icon to static;
        /// with false it leaves the icon state untouched.
        /// </summary>
        public void ShowButton(bool isStaticButton)
        {
            ArchiveBtnStates_ArchiveBtnOn();

            if (isStaticButton)
            {
                MiniGameIconStates_Static();
            }
        }

        public void HideButton()
        {
            ArchiveBtnStates_ArchiveBtnOff();
        }

        /// <summary>
        /// Sends the same event as the static branch of ShowButton, without changing the button's
        /// visibility.
        /// </summary>
        public void StopIdleAnimation()
        {
            MiniGameIconStates_Static();
        }
        
        #region States methods

        public static class States
        {
            public const string ArchiveBtnOn = "archiveBtnOn";
            public const string ArchiveBtnOff = "archiveBtnOff";
            public const string Up = "up";
            public const string Anim = "anim";
            public const string Static = "static";
        }

        public void ArchiveBtnStates_ArchiveBtnOn()
        {
            _archiveBtnStates.StateMachine.SendEvent("archiveBtnOn");
        }
        
        public void ArchiveBtnStates_ArchiveBtnOff()
        {
            _archiveBtnStates.StateMachine.SendEvent("archiveBtnOff");
        }

        public void MiniGameBtn_Up()
        {
            _miniGameBtn.StateMachine.SendEvent("up");
        }
        
        public void MiniGameIconStates_Anim()
        {
            _miniGameIconStates.StateMachine.SendEvent("anim");
        }

        public void MiniGameIconStates_Static()
        {
            _miniGameIconStates.StateMachine.SendEvent("static");
        }
        #endregion
        
        protected override void InitializeComponents()
        {
            _archiveBtnStates = _sceneObject.FindById<ControlNode>("archiveBtnStates");
            // The button and the timer placeholder are searched under archiveBtnStates, and the
            // icon states under the button, so the scene hierarchy must match this nesting.
            _miniGameBtn = _archiveBtnStates.FindById<ButtonNode>("miniGameBtn");
            _timerPlaceholder = _archiveBtnStates.FindById<ContainerNode>("timerPlaceholder");
            _miniGameIconStates = _miniGameBtn.FindById<ControlNode>("miniGameIconStates");

            base.InitializeComponents();
        }
    }
}
