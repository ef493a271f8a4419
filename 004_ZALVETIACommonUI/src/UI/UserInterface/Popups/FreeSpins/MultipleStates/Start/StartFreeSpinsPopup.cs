/*
 * Runs a start-of-free-spins popup by posting named events to the scene root's state machine.
 * InitializeComponents finds the spin-count text nodes and an optional start button. OnInitialize
 * then hooks that button to Hide. Hide plays "hide" and closes. The default and custom states
 * close only when there is no visible start button, while the additional-spins state always
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start
{
    [SlotResource("slot/popups/start_freespins/scene.object")]
    public class StartFreeSpinsPopup : PopupV3Layout<Unit>, IStartFreeSpinsPopup
    {
        private IEnumerable<AbstractTextRendererNode> _fsAmountTextFields;
        private WidgetNode _startButton;

        public override OrientationInPortrait OrientationInPortrait
        {
            get
            {
                return OrientationInPortrait.AlignCenter;
            }
        }

        [Obsolete("Will be removed after full step out from V2")]
        public TransformModel PopupTransformModel
        {
            get
            {
                return TransformModel;
            }
        }

        public StartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _fsAmountTextFields = _sceneObject.FindAllById<AbstractTextRendererNode>("freespin_text");
            _startButton = _sceneObject.FindById<WidgetNode>("start_button");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            Subscribe();
        }

        protected virtual void Subscribe()
        {
            if (_startButton != null)
            {
                // A ButtonNode uses its Clicked event; return stops it from also getting the touch
                // handler below.
                var button = _startButton as ButtonNode;
                if (button != null)
                {
                    button.Clicked += Hide;
                    return;
                }

                // A start widget that is not a ButtonNode closes on touch release: only UpEvent
                // touches reach Hide.
                _startButton.TouchEvent += (o, e) => e.FilterEvent<UpEvent>(Hide);
            }
        }

        public virtual void SetFreeSpinsCount(int count)
        {
            // Every node with id "freespin_text" gets the same number, so _fsAmountTextFields must
            // already be set by InitializeComponents.
            foreach (var textNode in _fsAmountTextFields)
            {
                textNode.TextRenderer.Text = count.ToString();
            }
        }

        public virtual async void ShowDefaultState()
        {
            await ShowStateAsync("freespins");
            TryClose();
        }

        public virtual async void ShowAdditionalFreeSpinsState()
        {
            await ShowStateAsync("freespins_add");
            // Unlike ShowDefaultState, this closes whether or not a start button is visible.
            Close();
        }

        /// <summary>
        /// Runs when the start button is pressed: the "hide" state finishes before Close.
        /// </summary>
        public virtual async void Hide()
        {
            await ShowStateAsync("hide");
            Close();
        }

        protected Task ShowStateAsync(string stateId)
        {
            // Events go to the scene root here, unlike the end popup, which posts to its page
            // node.
            return _sceneObject.PostStateMachineEventAsync(stateId, _cancelationToken);
        }

        public async void ShowCustomState(string stateId)
        {
            VerifyCanShowCustomState(stateId);
            await _sceneObject.PostStateMachineEventAsync(stateId, _cancelationToken);

            TryClose();
        }

        protected void TryClose()
        {
            // A visible start button keeps the popup open until it is pressed, which leads to Hide
            // and Close.
            if (_startButton == null || _startButton.Hidden)
            {
                Close();
            }
        }

        private void VerifyCanShowCustomState(string stateId)
        {
            // The check runs only when the scene root is a ControlNode. An unknown state just
            // breaks into an attached debugger, and ShowCustomState still posts the event
            // afterwards.
            if (_sceneObject is ControlNode controlNode)
            {
                if (controlNode.StateMachine?.FindStateById(stateId) == null)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                }
            }
        }
    }
}
