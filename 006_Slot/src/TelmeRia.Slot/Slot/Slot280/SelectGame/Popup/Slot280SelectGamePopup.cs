/*
 * Popup that lets the player pick one of five base-game modes or go back. ShowAsync plays the show
 * animation and waits for both it and a TaskCompletionSource that only ClosePopup completes.
 * ClosePopup runs from the back button or from the close timer, which starts when a mode button is
 * clicked, so a pick closes the popup after a short delay. The returned value is _currentMode, so
 * SetMode should be called before ShowAsync to seed it; pressing back then returns that seeded
 * mode unchanged. Buttons are re-enabled on each show and disabled as soon as a choice or close
 * happens.
 */
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne;
using Monosyne.Fsm;
using Slots.Common.Screen;
using System.Threading.Tasks;
using System.Threading;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot280.SelectGame.Popup
{
    [SceneResource("game280/slot/popups/select_game/scene.object")]
    public class Slot280SelectGamePopup : UiControl
    {
        /// <summary>
        /// Delay between a mode click and the automatic close, passed to GameTimer.
        /// </summary>
        private const int AutoCloseTime = 750;
        private readonly GameTimer _closeTimer;

        /// <summary>
        /// Holds the seeded mode until a different mode button is clicked.
        /// </summary>
        private Slot280GameMode _currentMode;
        /// <summary>
        /// Replaced on each ShowAsync; it is null before the first show, hence the null-conditional
        /// in ClosePopup.
        /// </summary>
        private TaskCompletionSource<object> _tcs;

        protected ButtonNode _back_button;
        protected ButtonNode _game4button;
        protected ButtonNode _game3button;
        protected ButtonNode _game2button;
        protected ButtonNode _game1button;
        protected ButtonNode _game0button;
        protected ControlNode _select_sound;

        public Slot280SelectGamePopup(ContainerNode node) : base(node)
        {
            // The timer is stopped right after creation so it can only fire after a mode click
            // starts it.
            _closeTimer = new GameTimer(AutoCloseTime, node.Game.FramePulse);
            _closeTimer.Elapsed += ClosePopup;
            _closeTimer.Stop();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            Subscribe();
        }

        public void SetMode(Slot280GameMode mode)
        {
            _currentMode = mode;
            ActivateModeButton(mode);
        }

        /// <summary>
        /// The show animation and the selection are awaited together, so even an early back press
        /// returns only after the animation ends. The token is passed only to the animation, not to
        /// the completion source.
        /// </summary>
        public async Task<Slot280GameMode> ShowAsync(CancellationToken token)
        {
            _tcs = new TaskCompletionSource<object>();
            
            SetButtonsEnabled(true);

            var anim = _sceneObject.GetAnimation("show");
            await Task.WhenAll(_sceneObject.StartActionAsync(anim, token), _tcs.Task);

            return _currentMode;
        }

        public Task HideAsync(CancellationToken token)
        {
            var anim = _sceneObject.GetAnimation("hide");
            return _sceneObject.StartActionAsync(anim, token);
        }

        private void Subscribe()
        {
            _game0button.Clicked += () => OnModeButtonClicked(Slot280GameMode.BaseGameMixedMode);
            _game1button.Clicked += () => OnModeButtonClicked(Slot280GameMode.BaseGameMode1);
            _game2button.Clicked += () => OnModeButtonClicked(Slot280GameMode.BaseGameMode2);
            _game3button.Clicked += () => OnModeButtonClicked(Slot280GameMode.BaseGameMode3);
            _game4button.Clicked += () => OnModeButtonClicked(Slot280GameMode.BaseGameMode4);
            _back_button.Clicked += ClosePopup;
        }

        /// <summary>
        /// Clicking the already-active mode still closes after the delay but skips re-animating the
        /// buttons. Both paths disable all buttons, so a second click cannot restart the timer.
        /// </summary>
        private void OnModeButtonClicked(Slot280GameMode mode)
        {
            SelectSound_Play();
            
            if (_currentMode == mode)
            {
                _closeTimer.Start();
                SetButtonsEnabled(false);
                return;
            }

            _currentMode = mode;
            _closeTimer.Start();
            ActivateModeButton(mode);
            SetButtonsEnabled(false);
        }

        /// <summary>
        /// TrySetResult lets a back press and a timer tick both reach here without throwing;
        /// stopping the timer keeps it from firing again.
        /// </summary>
        private void ClosePopup()
        {
            SetButtonsEnabled(false);
            _closeTimer.Stop();
            _tcs?.TrySetResult(null);
        }

        /// <summary>
        /// Covers all five mode buttons and the back button together.
        /// </summary>
        private void SetButtonsEnabled(bool isEnabled)
        {
            _game0button.Disabled = !isEnabled;
            _game1button.Disabled = !isEnabled;
            _game2button.Disabled = !isEnabled;
            _game3button.Disabled = !isEnabled;
            _game4button.Disabled = !isEnabled;
            _back_button.Disabled = !isEnabled; 
        }

        /// <summary>
        /// Every button is reset to the up state first, so only the button for mode ends up
        /// animated; a mode outside the five cases leaves all of them up.
        /// </summary>
        private void ActivateModeButton(Slot280GameMode mode)
        {
            Game0button_Up();
            Game1button_Up();
            Game2button_Up();
            Game3button_Up();
            Game4button_Up();
            
            switch (mode)
            {
                case Slot280GameMode.BaseGameMixedMode:
                    Game0button_Anim();
                    break;
                
                case Slot280GameMode.BaseGameMode1:
                    Game1button_Anim();
                    break;
                
                case Slot280GameMode.BaseGameMode2:
                    Game2button_Anim();
                    break;
                
                case Slot280GameMode.BaseGameMode3:
                    Game3button_Anim();
                    break;
                
                case Slot280GameMode.BaseGameMode4:
                    Game4button_Anim();
                    break;
            }
        }

        /// <summary>
        /// Removing the Elapsed handler stops the timer from calling back into a disposed popup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _closeTimer.Stop();
            _closeTimer.Elapsed -= ClosePopup;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Event names sent to the button and sound state machines; they must match the events
        /// those scene state machines accept.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Anim = "anim";
            public const string Stop = "stop";
            public const string Play = "play";
        }

        /// <summary>
        /// Not called by the code here.
        /// </summary>
        public void BackButton_Up()
        {
            _back_button.StateMachine.SendEvent(States.Up);
        }

        public void Game4button_Up()
        {
            _game4button.StateMachine.SendEvent(States.Up);
        }

        public void Game4button_Anim()
        {
            _game4button.StateMachine.SendEvent(States.Anim);
        }

        public void Game3button_Up()
        {
            _game3button.StateMachine.SendEvent(States.Up);
        }

        public void Game3button_Anim()
        {
            _game3button.StateMachine.SendEvent(States.Anim);
        }

        public void Game2button_Up()
        {
            _game2button.StateMachine.SendEvent(States.Up);
        }

        public void Game2button_Anim()
        {
            _game2button.StateMachine.SendEvent(States.Anim);
        }

        public void Game1button_Up()
        {
            _game1button.StateMachine.SendEvent(States.Up);
        }

        public void Game1button_Anim()
        {
            _game1button.StateMachine.SendEvent(States.Anim);
        }

        public void Game0button_Up()
        {
            _game0button.StateMachine.SendEvent(States.Up);
        }

        public void Game0button_Anim()
        {
            _game0button.StateMachine.SendEvent(States.Anim);
        }

        public void SelectSound_Stop()
        {
            _select_sound.StateMachine.SendEvent(States.Stop);
        }

        public void SelectSound_Play()
        {
            _select_sound.StateMachine.SendEvent(States.Play);
        }

        /// <summary>
        /// The button and sound fields are null until this runs; Subscribe, SetButtonsEnabled and
        /// the state helpers all dereference them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _back_button = _sceneObject.FindById<ButtonNode>("back_button");
            _game4button = _sceneObject.FindById<ButtonNode>("game4button");
            _game3button = _sceneObject.FindById<ButtonNode>("game3button");
            _game2button = _sceneObject.FindById<ButtonNode>("game2button");
            _game1button = _sceneObject.FindById<ButtonNode>("game1button");
            _game0button = _sceneObject.FindById<ButtonNode>("game0button");
            _select_sound = _sceneObject.FindById<ControlNode>("select_sound");

            base.InitializeComponents();
        }
    }
}
