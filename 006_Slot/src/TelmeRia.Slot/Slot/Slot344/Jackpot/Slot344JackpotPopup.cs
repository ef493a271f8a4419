/*
 * Drives the jackpot win popup scene through state machine events. InitializeComponents looks up
 * four nodes by id: two win-amount texts, a multiplier control and a back button. Later calls post
 * events to those nodes or to the root scene object. Show and ShowAsync post "win_{tag}" to the
 * root, and the Multi_* methods post multiplier states to the "multi" node. The back button's
 * Clicked event is relayed through CloseButtonPressed, which is wired up in OnInitialize and
 * unwired in Dispose. States lists the event names that the helper methods post.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot344.Jackpot
{
    [SceneResource("game344/slot/popups/jackpot/scene.object", AsyncStates.All)]
    public class Slot344JackpotPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Raised once for each back button click. Subscribers receive no arguments.
        /// </summary>
        public event Action CloseButtonPressed;

        /// <summary>
        /// Holds the win amount when no multiplier applies. SetWinAmountData uses it only when the
        /// multiplier is 1 or less.
        /// </summary>
        protected BitmapTextNode _totalwin;
        /// <summary>
        /// Holds the win amount when a multiplier above 1 applies.
        /// </summary>
        protected BitmapTextNode _totalwin_multi;
        /// <summary>
        /// Multiplier display node. Its state machine takes the States values "default", "x2",
        /// "x3", "x5" and "x10".
        /// </summary>
        protected ControlNode _multi;
        protected ButtonNode _back_button;


        public Slot344JackpotPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // FindById may have left the field null if the scene has no back_button node. In that
            // case no click relay is wired, and CloseButtonPressed is never raised.
            if (_back_button != null)
            {
                _back_button.Clicked += OnCloseButtonPressed;
            }
        }

        private void OnCloseButtonPressed()
        {
            CloseButtonPressed?.Invoke();
        }

        /// <summary>
        /// Only one of the two text nodes is written on each call. For example, with multiplier 3
        /// the text goes to totalwin_multi, while with multiplier 1 (or 0) it goes to totalwin. The
        /// other node keeps whatever text it had before.
        /// </summary>
        public void SetWinAmountData(string amountText, int multiplier)
        {
            if (multiplier > 1)
            {
                _totalwin_multi.TextRenderer.Text = amountText;
            }
            else
            {
                _totalwin.TextRenderer.Text = amountText;
            }
        }

        /// <summary>
        /// Posts the given string as a state event to the multi node without checking it. Callers
        /// pass values such as "x2", which must match an event in the scene's state machine.
        /// </summary>
        public void SetMultiplierState(string multiplierState)
        {
            _multi.PostStateMachineEvent(multiplierState);
        }

        public void Default()
        {
            _sceneObject.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The event name is built from the tag. For example, tag 2 posts "win_2". The returned
        /// task follows the event through PostStateMachineEventAsync and is also tied to the token
        /// through WithCancellation.
        /// </summary>
        public Task ShowAsync(int tag, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(string.Format("{0}_{1}", "win", tag), token)
                           .WithCancellation(token);
        }

        /// <summary>
        /// Posts the same "win_{tag}" event as ShowAsync, but does not wait and has no
        /// cancellation.
        /// </summary>
        public void Show(int tag)
        {
            _sceneObject.PostStateMachineEvent(string.Format("{0}_{1}", "win", tag));
        }

        /// <summary>
        /// The relay is detached before base disposal, while the button reference is still valid.
        /// Without this, the button would keep a handler that points back into this popup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_back_button != null)
            {
                _back_button.Clicked -= OnCloseButtonPressed;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Multi_* methods send the event directly to the node's StateMachine. The *_Async
        /// variants post it through PostStateMachineEventAsync and return a task.
        /// </summary>
        public void Multi_Default()
        {
            _multi.StateMachine.SendEvent("default");
        }

        public void Multi_X2()
        {
            _multi.StateMachine.SendEvent("x2");
        }

        public void Multi_X3()
        {
            _multi.StateMachine.SendEvent("x3");
        }

        public void Multi_X5()
        {
            _multi.StateMachine.SendEvent("x5");
        }

        public void Multi_X10()
        {
            _multi.StateMachine.SendEvent("x10");
        }

        public void BackButton_Up()
        {
            _back_button.StateMachine.SendEvent("up");
        }

        public Task Multi_Default_Async(CancellationToken token = default)
        {
            return _multi.PostStateMachineEventAsync("default", token);
        }

        public Task Multi_X2_Async(CancellationToken token = default)
        {
            return _multi.PostStateMachineEventAsync("x2", token);
        }

        public Task Multi_X3_Async(CancellationToken token = default)
        {
            return _multi.PostStateMachineEventAsync("x3", token);
        }

        public Task Multi_X5_Async(CancellationToken token = default)
        {
            return _multi.PostStateMachineEventAsync("x5", token);
        }

        public Task Multi_X10_Async(CancellationToken token = default)
        {
            return _multi.PostStateMachineEventAsync("x10", token);
        }

        /// <summary>
        /// The node fields are assigned before the base call, so they are already set when base
        /// initialization runs. Only _back_button is null-checked later. The other three are used
        /// without checks.
        /// </summary>
        protected override void InitializeComponents()
        {
            _totalwin = _sceneObject.FindById<BitmapTextNode>("totalwin");
            _totalwin_multi = _sceneObject.FindById<BitmapTextNode>("totalwin_multi");
            _multi = _sceneObject.FindById<ControlNode>("multi");
            _back_button = _sceneObject.FindById<ButtonNode>("back_button");

            base.InitializeComponents();
        }
        
        public static class States
        {
            //  multi ------------------------------------
            public const string Default = "default";
            public const string X2 = "x2";
            public const string X3 = "x3";
            public const string X5 = "x5";
            public const string X10 = "x10";
            //  back_button ------------------------------------
            public const string Up = "up";
        }
    }
}
