/*
 * A toaster that announces a newly unlocked game machine. SetUnlockedGame stores the game subtype,
 * places the game's icon in the holder node and sets what the play button does. When the game is
 * ready to run, the button raises PlayNow; otherwise it only hides the toaster. ShowAsync runs the
 * show state so callers can await it.
 */
using System;
using System.Collections.Generic;
using Slots.Common.Scene.Resources;
using System.Threading.Tasks;
using System.Threading;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.API.Model.LobbyService.Games;

namespace ZALVETIA.Common.UserInterface.Popups.LevelUp
{
    [SceneResource("LevelUp/Toaster/unlockedToaster.object")]
    public class MachineUnlockedToasterUiControl : UiControl, IMachineUnlockedToaster
    {
        public event Action PlayNow;

        protected ControlNode _toasterStates;
        protected ButtonNode _playBtn;
        protected RenderStatesNode _holder;
        protected RenderStatesNode _lock;
        protected IReadOnlyCollection<SpriteNode> _locklock_body;
        /// <summary>
        /// The effect node is looked up from the scene root, not from the toaster states node.
        /// </summary>
        protected VideoSpriteNode _fx;

        public UiControl ToasterControl => this;
        public GameSubType GameSubType { get; private set; }

        public MachineUnlockedToasterUiControl(AbstractNode node)
            : base(node)
        {
        }

        public void SetUnlockedGame(
            AbstractNode icon,
            GameSubType gameSubType,
            bool isReadyToRun)
        {
            // The play button is wired before the null-icon check, so the button works and the
            // subtype is stored even when no icon is given.
            Subscribe(isReadyToRun);

            GameSubType = gameSubType;

            if (icon == null)
            {
                return;
            }

            // The icon is added as a child of the holder node.
            _holder.AddChild(icon);
        }

        private void Subscribe(bool isReadyToRun)
        {
            if (isReadyToRun)
            {
                // Ready games forward the click to PlayNow listeners and do not hide the toaster
                // here.
                _playBtn.Clicked += () =>
                {
                    PlayNow?.Invoke();
                };
                return;
            }

            // Games that are not ready get a click that only sends the hide event.
            _playBtn.Clicked += ToasterStates_Hide;
        }

        public Task ShowAsync(CancellationToken token)
        {
            // Posts the show event to the toaster state machine and returns a task that callers
            // can await, cancelled through the given token.
            return _toasterStates
                .PostStateMachineEventAsync(States.Show, token);
        }

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
        }

        public void ToasterStates_Show() => _toasterStates.StateMachine.SendEvent("show");
        public void ToasterStates_Hide() => _toasterStates.StateMachine.SendEvent("hide");
        public void PlayBtn_Up() => _playBtn.StateMachine.SendEvent("up");

        protected override void InitializeComponents()
        {
            _toasterStates = _sceneObject.FindById<ControlNode>("toasterStates");
            _playBtn = _toasterStates.FindById<ButtonNode>("PlayBtn");
            _holder = _toasterStates.FindById<RenderStatesNode>("Holder");
            _lock = _toasterStates.FindById<RenderStatesNode>("lock");
            // Collects every node with the id "lock_body" under the lock node, not just the first
            // one.
            _locklock_body = _lock.FindAllById<SpriteNode>("lock_body");
            _fx = _sceneObject.FindById<VideoSpriteNode>("fx");

            base.InitializeComponents();
        }
	}
}
