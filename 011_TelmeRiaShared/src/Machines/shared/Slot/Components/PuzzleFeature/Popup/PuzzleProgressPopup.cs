/*
 * Shows the puzzle map popup from the puzzle.object resource. One item node per checkpoint shows
 * its state, a text field counts down to the feature timer's start, and an info panel shows the
 * minimum activation bet. PostInitialize must run before either Show method, because it creates
 * the countdown and the action launcher. The close, start and back-to-game buttons all just close
 * the popup. The panel awaits ShowCompletionSource and then disposes the popup, which removes
 * every handler and ends a running action sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.Drawers;
using Monosyne.Scene.V3.Widgets.Drawers.TextWidget;
using Slots.Common;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Utils;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.Components.PuzzleFeature.Popup
{
    [SlotResource("slot/progress_map/puzzle.object")]
    internal class PuzzleProgressPopup : PopupV3Layout<Unit>
    {
        protected ActionLauncher _actionLauncher;
        private Countdown _countdown;
        /// <summary>
        /// Created once per popup in the constructor. PuzzleProgressPanel awaits its Task to learn
        /// when the popup is done.
        /// </summary>
        public TaskCompletionSource<bool> ShowCompletionSource { get; }

        // default interface
        private const string DisappearState = "disappear";
        private const string NextState = "next";
        private const string NextAnimState = "next_anim";

        // interface elements
        private ButtonNode _closeButton;
        private ButtonNode _infoButton;
        private ButtonNode _startButton;
        private ButtonNode _backButton;
        private ButtonNode _instructionBackButton;
        private ControlNode[] _items;
        private ControlNode _info;
        private ControlNode _puzzleOpenedTooltip;
        private AbstractTextRendererNode _timerScene;
        private AbstractTextRendererNode _puzzleOpenedTooltipText;
        
        /// <summary>
        /// Holds the minimum bet truncated to a whole number; it is shown only when the info panel
        /// opens.
        /// </summary>
        private long _minBetToActivate;

        public PuzzleProgressPopup(ContainerNode node) : base(node)
        {
            ShowCompletionSource = new TaskCompletionSource<bool>();
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            
            _info = FindById<ControlNode>("info");
            // The instruction back button is a child of the info node, not of the popup root.
            _instructionBackButton = _info.FindById<ButtonNode>("btn_back");
            _startButton = FindById<ButtonNode>("start");
            _infoButton = FindById<ButtonNode>("btn_inf");
            _backButton = FindById<ButtonNode>("back_to_game");
            _closeButton = FindById<ButtonNode>("btn_cls");

            _backButton.Clicked += OnCloseButtonClicked;
            _closeButton.Clicked += OnCloseButtonClicked;
            _startButton.Clicked += OnCloseButtonClicked;
            _infoButton.Clicked += OnInfoButtonClicked;
            _instructionBackButton.Clicked += OnInstructionBackButtonClicked;
            // Items are matched by the item_{0} pattern, and the Show methods treat each array
            // index as a checkpoint index.
            _items = _sceneObject.FindAllByPattern<ControlNode>("item_{0}").ToArray();
            _timerScene = FindById<AbstractTextRendererNode>("timer_txt");
            _puzzleOpenedTooltip = FindById<ControlNode>("WinCont");
            // The tooltip is optional; its text node is resolved only if the container exists.
            _puzzleOpenedTooltipText = _puzzleOpenedTooltip?.FindById<AbstractTextRendererNode>("WinTxt");
        }

        /// <summary>
        /// The countdown measures time left until the timer's StartDateTime against local
        /// DateTime.Now. Its second delegate writes the remaining time, and its third writes a zero
        /// time.
        /// </summary>
        public virtual void PostInitialize(PuzzleProgressFeatureTimer timer, CancellationTokenSource cancellationTokenSource)
        {
            _countdown = new Countdown(()=>timer.StartDateTime - DateTime.Now,
                timeSpan => _timerScene.TextRenderer.Text = timeSpan.ToTimeWithTotalHoursString(),
                () => _timerScene.TextRenderer.Text = TimeSpan.Zero.ToTimeWithTotalHoursString());
            // The countdown is advanced every frame; this subscription is removed in Unsubscribe
            // during Dispose.
            FramePulse.FramePulsate += OnFramePulsate;
            
            _actionLauncher = new ActionLauncher(FramePulse, cancellationTokenSource);
        }
        
        /// <summary>
        /// Example with four items, passedCheckpointIndex 1 and nextCheckpointIndex 2: item 0 is
        /// hidden, item 1 shows its full count and plays disappear, then the tooltip may show the
        /// prize. Item 2 then shows relativeProgress/nextProgressiveSize and animates, and item 3
        /// is left alone.
        /// </summary>
        public void ShowWithAnimation(int relativeProgress, double minBetToActivate,int nextProgressiveSize, int pictureIndex, int nextCheckpointIndex,
            int passedProgressiveSize, int passedCheckpointIndex, double puzzleOpeningPrizeValue)
        {
            _minBetToActivate = (long)minBetToActivate;

            var actions = new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() =>_sceneObject.PostStateMachineEvent($"show_{pictureIndex}"), true)
            };

            for (int i = 0; i < _items.Length; i++)
            {
                // Each lambda captures its own copy of the index; capturing i would give every
                // lambda the final loop value.
                var closureI = i;

                if (closureI < passedCheckpointIndex)
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        _items[closureI].PostStateMachineEvent("hide");
                    }, true));

                else if (closureI == passedCheckpointIndex)
                {
                    actions.Add(new FuncIntervalAction(() => SetText(_items[closureI], $"{passedProgressiveSize}/{passedProgressiveSize}"), true));
                    actions.Add(_items[closureI].PostStateMachineEventAndWait(DisappearState));

                    // The prize tooltip appears only when another checkpoint follows and the scene
                    // has the tooltip.
                    if (nextCheckpointIndex != -1 && _puzzleOpenedTooltip != null)
                    { 
                        actions.Add(new FuncIntervalAction(()=>
                        {
                            _puzzleOpenedTooltipText.TextRenderer.Text = puzzleOpeningPrizeValue.ToShortenedStringEx();
                        }, true));
                        actions.Add(_puzzleOpenedTooltip.PostStateMachineEventAndWait("on"));
                    }
                }

                else if (closureI == nextCheckpointIndex)
                {
                    actions.Add(
                        new FuncIntervalAction(() => SetText(_items[closureI], $"{relativeProgress}/{nextProgressiveSize}"), true));                   
                    actions.Add(_items[closureI].PostStateMachineEventAndWait(NextAnimState));
                }
            }

            // With no checkpoint left, the sequence ends by switching the scene to the mini game
            // start for the chosen picture.
            if (nextCheckpointIndex == -1)
                actions.Add(new FuncIntervalAction(() =>_sceneObject.PostStateMachineEvent($"start_minigame_{pictureIndex}"), true));
            
            // Fire-and-forget, so the caller returns while the animation runs.
            _actionLauncher.StartActionsAsync(actions);
        }

        /// <summary>
        /// Hides the items before the next checkpoint and labels the next one. When
        /// nextCheckpointIndex is -1, neither branch matches, so no item changes.
        /// </summary>
        public void ShowWithoutAnimation(int relativeProgress, double minBetToActivate, int nextProgressiveSize, int pictureIndex, int nextCheckpointIndex)
        {
            _sceneObject.PostStateMachineEvent($"show_{pictureIndex}");
            _minBetToActivate = (long) minBetToActivate;
            
            for (int i = 0; i < _items.Length; i++)
            {
                if (i < nextCheckpointIndex)
                    _items[i].PostStateMachineEvent("hide");
                else if (i == nextCheckpointIndex)
                {
                    _items[i].PostStateMachineEvent(NextState);
                    SetText(_items[i], $"{relativeProgress}/{nextProgressiveSize}");
                }
            }
        }

        /// <summary>
        /// Each item must contain an item_txt text node.
        /// </summary>
        private void SetText(AbstractNode item, string text)
        {
            item.FindById<AbstractTextRendererNode>("item_txt").TextRenderer.Text = text;
        }

        private void OnFramePulsate(float f)
        {
            _countdown?.Update();
        }

        private void OnInstructionBackButtonClicked()
        {
            _info.PostStateMachineEvent("hide");
        }

        private void OnInfoButtonClicked()
        {
            _info.PostStateMachineEvent("show_instraction");
            // The bet is written each time the info panel opens, so it reflects the latest Show
            // call.
            _info.FindById<AbstractTextRendererNode>("txt_coins").TextRenderer.Text = _minBetToActivate.ToCommaSeparatedString();
        }
        
        private void OnCloseButtonClicked()
        {
            Close();
        }

        private void Unsubscribe()
        {
            _closeButton.Clicked -= OnCloseButtonClicked;
            _startButton.Clicked -= OnCloseButtonClicked;
            _backButton.Clicked -= OnCloseButtonClicked;
            _infoButton.Clicked -= OnInfoButtonClicked;
            _instructionBackButton.Clicked -= OnInstructionBackButtonClicked;
            FramePulse.FramePulsate -= OnFramePulsate;
        }

        /// <summary>
        /// Cleanup runs only on the disposing path, and the launcher is ended only if it has
        /// started.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unsubscribe();
                if(_actionLauncher != null && _actionLauncher.Started)
                    _actionLauncher.End();
                _countdown = null;
            }

            base.Dispose(disposing);
        }
    }
}
