/*
 * Runs a pick popup built from a scene that the resource factory loads in the constructor. Its
 * buttons are found by the names item_0, item_1 and so on. Each click disables the buttons and
 * sends that button's index to the scatter requestor. The response goes to the subclass
 * ProcessButtonClick hook. When CurrentPick reaches Picks, the response and the clicked index are
 * stored, the finish sequence runs, and TaskCompletionSource is completed so callers awaiting it
 * can go on. A null response completes it at once. StartActionAsync turns a scene action into a
 * task that subclasses can await inside their hooks.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter
{
    public abstract class ScatterMinigamePopup : IDisposable
    {
        private readonly IScatterGameRequestor _scatterGameRequest;
        private ActionActivator _actionActivator;

        /// <summary>
        /// Set by each button's first Clicked handler just before ButtonClicked runs, so it always
        /// names the button that was clicked last.
        /// </summary>
        protected AbstractButtonNode PressedButton;
        protected readonly List<AbstractButtonNode> Buttons;
        /// <summary>
        /// Starts as a copy of Buttons, and a button is removed once it is picked. Only buttons
        /// still in this list are re-enabled between picks.
        /// </summary>
        protected readonly List<AbstractButtonNode> UnselectedButtons;

        /// <summary>
        /// Number of clicks the game takes before it finishes. It is 1 unless a subclass changes
        /// it.
        /// </summary>
        protected int Picks;
        protected int CurrentPick;

        public readonly ContainerNode RootSceneObject;

        public TaskCompletionSource<bool> TaskCompletionSource { get; private set; }

        public ScatterResponse MiniGameResult;

        public int SelectedButtonIndex;

        protected abstract Task ProcessButtonClick(ScatterResponse result);
        protected abstract Task ProcessFinishSequence(ScatterResponse clickResult, int selectedIndex);

        public abstract void ConfigurePopupComponents(SpinResult response);

        protected ScatterMinigamePopup(IResourceFactory resourceFactory, string scenePath, IScatterGameRequestor scatterGameRequest)
        {
            _scatterGameRequest = scatterGameRequest;

            Picks = 1;

            Buttons = new List<AbstractButtonNode>();
            UnselectedButtons = new List<AbstractButtonNode>();

            TaskCompletionSource = new TaskCompletionSource<bool>();
            RootSceneObject = resourceFactory.Load<ContainerNode>(scenePath);

            // This runs last, so that RootSceneObject has already been loaded and both lists exist
            // before buttons are searched for.
            Initiliaze();
        }

        private void Initiliaze()
        {
            var index = 0;

            AbstractButtonNode node;

            // The scene must contain item_0, because the first lookup is used without a null
            // check. The search stops at the first missing index. For example, item_0 to item_3
            // with no item_4 gives four buttons, and a gap in the numbers ends the list early.
            do
            {
                node = RootSceneObject.BfSearch<AbstractButtonNode>($"item_{index++}");

                Buttons.Add(node);
                UnselectedButtons.Add(node);

                var btnToAssignPressed = node;

                // Handlers on a multicast delegate run in subscription order, so PressedButton is
                // set before ButtonClicked reads it. The local copy gives each closure its own
                // button instead of the shared loop variable.
                node.Clicked += () => PressedButton = btnToAssignPressed;
                node.Clicked += ButtonClicked;

                node = RootSceneObject.BfSearch<AbstractButtonNode>($"item_{index}");
            } while (node != null);
        }

        protected virtual async void ButtonClicked()
        {
            // Every button is disabled while the request is pending, so a second click cannot
            // change PressedButton mid-request.
            CurrentPick += 1;

            UnselectedButtons.Remove(PressedButton);

            PressedButton.Disabled = true;

            foreach (var button in UnselectedButtons)
            {
                button.Disabled = true;
            }

            // The index sent is the button's position in Buttons, which is the N in its item_N
            // name.
            var result = await _scatterGameRequest.SendScatterRequestAsync(Buttons.IndexOf(PressedButton));

            if (result != null)
            {
                try
                {
                    await ProcessButtonClick(result);

                    // For example, with Picks at 3, the third click finishes the game. After the
                    // first two clicks, only buttons never picked are enabled again.
                    if (CurrentPick == Picks)
                    {
                        await FinishMinigame(result);
                    }
                    else
                    {
                        foreach (var button in UnselectedButtons)
                        {
                            button.Disabled = false;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // Ignore exception.
                }
            }
            else
            {
                // A null response skips both hooks and leaves MiniGameResult and
                // SelectedButtonIndex unset.
                Done();
            }
        }

        protected void Done()
        {
            // TrySetResult does not throw if the task is already complete, so calling Done again
            // is harmless.
            TaskCompletionSource.TrySetResult(true);
        }

        protected virtual async Task FinishMinigame(ScatterResponse clickResult)
        {
            // The index and result are stored before the finish sequence, so both can be read
            // while it runs and after the task completes.
            SelectedButtonIndex = Buttons.IndexOf(PressedButton);
            MiniGameResult = clickResult;

            await ProcessFinishSequence(clickResult, SelectedButtonIndex);

            Done();
        }

        /// <summary>
        /// Starts the action on the scene's frame pulse. The task completes when the action raises
        /// Done, and at that point the handler stops the activator and unsubscribes itself. Only
        /// one activator is kept in the field, so a second call replaces it and Dispose stops only
        /// the latest.
        /// </summary>
        protected Task StartActionAsync(AbstractAction abstractAction)
        {
            var taskSource = new TaskCompletionSource<object>();

            _actionActivator = new ActionActivator(RootSceneObject.GetFramePulse(), abstractAction);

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

        public void Dispose()
        {
            _actionActivator?.Stop();
            RootSceneObject?.Dispose();
        }

        /// <summary>
        /// Swaps two entries of PossibleWins in place, so the entry at InnerChoice moves to
        /// selectedIndex. For example, selectedIndex 2 and InnerChoice 0 swap entries 0 and 2.
        /// Equal indexes leave the list unchanged.
        /// </summary>
        public static void ReorderPossibleWins(ScatterResponse clickResult, int selectedIndex)
        {
            var temp = clickResult.PossibleWins[selectedIndex];
            clickResult.PossibleWins[selectedIndex] = clickResult.PossibleWins[clickResult.InnerChoice];
            clickResult.PossibleWins[clickResult.InnerChoice] = temp;
        }
    }
}
