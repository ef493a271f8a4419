/*
 * Popup-layout version of the scatter pick game. InitializeComponents collects the buttons named
 * item_0, item_1 and so on, in order. PostInitialize must then supply the requestor before the
 * first click. The current selection is kept as an index, and PressedButton and UnselectedButtons
 * are derived from it. Each click disables every button, sends the index and passes the response
 * to ProcessButtonClickAsync. After Picks clicks, the response is stored,
 * ProcessFinishSequenceAsync runs and the popup closes. A null response closes it at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext.ActionsBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Listener;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter
{
    using Slots.Common.Scene.Resources.Slot;
    using Slots.Common.Utils;

    [DynamicSlotResource("{slot/popups/scatter/scene.object}")]
    public abstract class ScatterMinigamePopupV3 : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Set only in PostInitialize. It stays null until then, and a click before that throws
        /// when the request is sent.
        /// </summary>
        private IScatterGameRequestor _scatterGameRequest;

        protected int Picks;
        protected int CurrentPick;

        public ScatterResponse MiniGameResult;

        public int SelectedButtonIndex;

        protected readonly List<ButtonNode> Buttons;

        private ActionActivator _actionActivator;

        protected abstract Task ProcessButtonClickAsync(ScatterResponse result);
        protected abstract Task ProcessFinishSequenceAsync(ScatterResponse clickResult, int selectedIndex);

        /// <summary>
        /// Reads Buttons by SelectedButtonIndex, which is 0 before any click, so the first button
        /// is returned until a click happens.
        /// </summary>
        protected ButtonNode PressedButton => Buttons[SelectedButtonIndex];

        /// <summary>
        /// Recomputed on each enumeration from the current SelectedButtonIndex. It yields every
        /// button except the one at that index.
        /// </summary>
        protected IEnumerable<ButtonNode> UnselectedButtons =>
            Buttons.Where((b, i) => i != SelectedButtonIndex);

        public ScatterMinigamePopupV3(ContainerNode node) : base(node)
        {
            Picks = 1;
            Buttons = new List<ButtonNode>();
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            var index = 0;

            ButtonNode node;

            do
            {
                // The scene must contain item_0, because the first lookup is used without a null
                // check. The search stops at the first missing index.
                node = BfSearch<ButtonNode>($"item_{index}");

                Buttons.Add(node);

                // The index is captured before the increment, so each closure holds the N of its
                // own item_N.
                var btnIndexToAssignPressed = index++;

                // This handler is subscribed first so it runs first, setting the selection before
                // ButtonClicked reads PressedButton.
                node.Clicked += () => SelectedButtonIndex = btnIndexToAssignPressed;
                node.Clicked += ButtonClicked;

                node = BfSearch<ButtonNode>($"item_{index}");
            } while (node != null);
        }

        /// <summary>
        /// The spin result is not used here. Overrides that read it should still call this base
        /// method, because it sets the requestor.
        /// </summary>
        public virtual void PostInitialize(IScatterGameRequestor scatterGameRequest, SpinResult spinResult)
        {
            _scatterGameRequest = scatterGameRequest;
        }

        protected virtual async void ButtonClicked()
        {
            CurrentPick += 1;

            PressedButton.Disabled = true;

            foreach (var button in UnselectedButtons)
            {
                button.Disabled = true;
            }

            // The index sent is the button's position in Buttons, matching the N in its item_N
            // name.
            var result = await _scatterGameRequest.SendScatterRequestAsync(Buttons.IndexOf(PressedButton));

            if (result != null)
            {
                try
                {
                    await ProcessButtonClickAsync(result);

                    // For example, with Picks at 2, the first click re-enables the buttons other
                    // than the one just clicked, and the second click finishes the game.
                    if (CurrentPick == Picks)
                    {
                        await FinishMiniGameAsync(result);
                    }
                    else
                    {
                        UnselectedButtons
                            .ForEach(button => button.Disabled = false);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Ignore exception.
                }
            }
            else
            {
                // A null response closes the popup without running either hook, and MiniGameResult
                // stays unset.
                Close();
            }
        }

        protected virtual async Task FinishMiniGameAsync(ScatterResponse clickResult)
        {
            // SelectedButtonIndex was already set by the click handler, so only the result needs
            // storing before the finish sequence.
            MiniGameResult = clickResult;

            await ProcessFinishSequenceAsync(clickResult, SelectedButtonIndex);

            Close();
        }

        /// <summary>
        /// Runs the action on this popup's FramePulse and returns a task that completes when the
        /// action raises Done. The Done handler stops the activator and unsubscribes itself. Only
        /// the latest activator is kept in the field.
        /// </summary>
        protected Task StartActionAsync(AbstractAction abstractAction)
        {
            var taskSource = new TaskCompletionSource<object>();

            _actionActivator = new ActionActivator(FramePulse, abstractAction);
            
            Action action = null;

            action = () =>
            {
                _actionActivator.Stop();
                _actionActivator = null;

                abstractAction.Done -= action;

                taskSource.TrySetResult(null);
            };

            abstractAction.Done += action;

            _actionActivator.Start();

            return taskSource.Task;
        }

        protected override void Dispose(bool disposing)
        {
            // Stops any running action before the base layout is disposed.
            _actionActivator?.Stop();
            base.Dispose(disposing);
        }
    }
}
