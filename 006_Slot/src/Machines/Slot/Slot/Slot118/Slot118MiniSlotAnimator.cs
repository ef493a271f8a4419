/*
 * Drives the mini-slot visuals on the main slot scene: top jackpot panels, person logos, left and
 * right line animations, a darkness overlay and the jackpot popup. Initialize finds these nodes
 * and the reel count of the first engine, so it must run before any action builder or handler is
 * used. The Get…Action methods build interval actions that other code sequences. The
 * MiniSlotsStarted and MiniSlotsCompleted events dim and restore the scene. LoadMiniSlot creates
 * the Slot118MiniSlotScene that the start, win and jackpot actions use, so a mini slot must be
 * loaded before those actions run.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Slot.Slot118.Events;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Screen;
using System;
using System.Linq;
using System.Threading.Tasks;
using Action = Monosyne.Actions.FuncIntervalAction;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118MiniSlotAnimator : SlotComponent,
        IListener<Slot118Events.MiniSlotsCompleted>,
        IListener<Slot118Events.MiniSlotsStarted>
    {
        private const string JackpotPopupPath = "slot/popups/mini-slot/scene.object";
        private const string DarknessId = "darkness";
        private const string BlinkState = "blink";
        private const string LeftLineAnimationName = "line_1";
        private const string RightLineAnimationName = "line_0";
        /// <summary>
        /// Mini slots numbered above 3 use the right line animation and those numbered 3 or below
        /// use the left one.
        /// </summary>
        private const int MaxSlotWithRightPosition = 3;
        /// <summary>
        /// Milliseconds of pause between the start effects and the line blink.
        /// </summary>
        private const int PauseBeforeLineBlink = 1000;
        /// <summary>
        /// Milliseconds to wait after MiniSlotsStarted before showing the darkness.
        /// </summary>
        private const int ShowDarknessDelay = 400;
        /// <summary>
        /// Indexed by mini-slot number minus one, so slots 1 to 5 map to entries 0 to 4, filled in
        /// Initialize.
        /// </summary>
        private ControlNode[] _topJackpotPanels = new ControlNode[5];
        private ControlNode[] _topPersonLogo = new ControlNode[5];
        private ControlNode _leftLineAnimation;
        private ControlNode _rightLineAnimation;

        protected ContainerNode SoundScene;
        private SlotPopupController _slotPopupController;
        protected ContainerNode SlotScene;
        protected Slot118MiniSlotScene MiniSlotScene;
        /// <summary>
        /// Read from the first reel engine in Initialize and used to bound the logo loop in the
        /// MiniSlotsStarted handler.
        /// </summary>
        private int _mainEngineReelsCount;

        public override void Initialize()
        {
            _slotPopupController = new SlotPopupController(this.MachineEnvironment.EventAggregator);

            SlotScene = MachineEnvironment.SlotScene;
            SoundScene = MachineEnvironment.SoundsScene;
            // Panels and glows are searched under the "jackpot" node, with names numbered from 1
            // (top_panel1 to top_panel5).
            var topPanels = SlotScene.BfSearch("jackpot");
            for (var i = 0; i < 5; i++)
            {
                _topJackpotPanels[i] = topPanels.BfSearch<ControlNode>($"top_panel{i + 1}");
                _topPersonLogo[i] = topPanels.BfSearch<ControlNode>($"person_glow_{i + 1}");
            }

            _leftLineAnimation = SlotScene.BfSearch<ControlNode>(LeftLineAnimationName);
            _rightLineAnimation = SlotScene.BfSearch<ControlNode>(RightLineAnimationName);
            
            var engine = (MultiEngineMachineEnvironment) MachineEnvironment;
            // The cast assumes the environment is a MultiEngineMachineEnvironment; any other
            // environment makes it throw.
            _mainEngineReelsCount = engine.MultiReelEngines.ReelEngines.First().ReelConfig.ReelCount;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            
            base.Unsubscribe();
        }

        public virtual AbstractIntervalAction GetStartMiniSlotAnimation(int miniSlotIndex)
        {
            // Mini-slot numbers start at 1, and 0 or less means no mini slot, which yields a
            // zero-length empty action.
            var indexInArray = miniSlotIndex - 1;
            if (indexInArray < 0)
            {
                return new Monosyne.Actions.Interval.EmptyIntervalAction(0);
            }

            // Runs the panel blink, the logo_win_N sound and the animated logo first, then waits
            // PauseBeforeLineBlink before the line blink.
            return new Monosyne.Actions.SeriesAction(
                new Action(
                    () =>
                    {
                        _topJackpotPanels[indexInArray].PostStateMachineEvent(BlinkState);
                        SoundScene.BfSearch<AbstractNode>($"logo_win_{miniSlotIndex}").ExtractSound().Play();
                        MiniSlotScene.ShowAnimatedLogo();
                    }),
                new Monosyne.Actions.Interval.EmptyIntervalAction(PauseBeforeLineBlink),
                GetLineBlinkAction(miniSlotIndex)
            );
        }

        public AbstractIntervalAction GetMiniSlotWinningAction(int miniSlotIndex,
            AbstractIntervalAction lineAction,
            int activeEngineIndex, long winAmount, MiniSlotWinType winType)
        {
            // main game round or mini slot not active
            if (miniSlotIndex - 1 < 0 || activeEngineIndex == 0)
            {
                return lineAction;
            }

            // A jackpot replaces the regular win display with the firework and popup sequence.
            if (winType == MiniSlotWinType.Jackpot)
            {
                return GetJackpotAnimation(miniSlotIndex, winAmount);
            }

            if (winType == MiniSlotWinType.None)
            {
                return new Monosyne.Actions.Interval.EmptyIntervalAction(0);
            }

            // The sound node is looked up when the action is built, not when it runs. The line
            // blink and the win logo with its counting amount start together.
            var miniSlotWinSound = SoundScene.BfSearch<AbstractNode>("mini_slot_win").ExtractSound();
            return new Monosyne.Actions.SeriesAction(
                new Monosyne.Actions.Interval.ParallelInterval(
                    GetLineBlinkAction(miniSlotIndex),
                    new Action(() =>
                    {
                        miniSlotWinSound.Play();
                        MiniSlotScene.ShowWinLogo(winAmount, winType);
                    })));
        }

        protected AbstractIntervalAction GetJackpotAnimation(int miniSlotIndex, long jackpotAmount)
        {
            var lineAction = GetLineBlinkAction(miniSlotIndex);
            var iconSoundScene = SoundScene.BfSearch<AbstractNode>("jakpot_sound").ExtractSound();
            // The line blink, jackpot sound, firework and popup run in this order. The popup is
            // started by an async lambda, so this step returns without waiting for the popup to
            // close.
            return new Monosyne.Actions.SeriesAction(
                lineAction,
                new Action(() => { iconSoundScene.Play(); }),
                MiniSlotScene.GetJackpotAction(),
                new Action(async () => { await ShowPopup(jackpotAmount); })
            );
        }

        protected AbstractIntervalAction GetLineBlinkAction(int miniSlotIndex)
        {
            // For example, slot 4 uses line_0 and slot 2 uses line_1. The action waits for the
            // "on" state to finish.
            return miniSlotIndex > MaxSlotWithRightPosition
                ? _rightLineAnimation.PostStateMachineEventAndWait("on")
                : _leftLineAnimation.PostStateMachineEventAndWait("on");
        }

        private async Task ShowPopup(long winAmount)
        {
            try
            {
                var popup = await MachineEnvironment.SlotUiControlFactory
                    .CreateAndInitializeAsync<InnerJackpotPopupWithSkipV3>(JackpotPopupPath);

                // A null popup becomes a cancellation, which the catch below absorbs together with
                // any other cancellation.
                popup.ThrowCanceledIfNull();
                popup.SetWin(winAmount);

                await _slotPopupController.ShowAsyncV3(popup);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public AbstractIntervalAction GetSingleMiniSlotOpeningAction(int gameZone)
        {
            // gameZone is a 1-based mini-slot number; zone 0 gives index -1 and fails.
            return new Action(() => { _topJackpotPanels[gameZone - 1].PostStateMachineEvent(BlinkState); });
        }

        public AbstractIntervalAction GetSingleMiniSlotClosedAction(int gameZone)
        {
            return new Monosyne.Actions.SeriesAction(
                new Action(() =>
                {
                    // Returns the panel to its default state and lights the person glow, marking
                    // the slot as finished.
                    _topJackpotPanels[gameZone - 1].PostStateMachineEvent("default");
                    _topPersonLogo[gameZone - 1].PostStateMachineEvent("on");
                })
            );
        }

        /// <summary>
        /// The handler is async void: it waits ShowDarknessDelay and returns quietly if the
        /// machine's token is cancelled, so no darkness appears.
        /// </summary>
        public async void Handle(Slot118Events.MiniSlotsStarted message)
        {
            try
            {
                await Task.Delay(ShowDarknessDelay, MachineEnvironment.CancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            
            SlotScene.FindById(DarknessId).PostStateMachineEvent("show");
            for (int i = 0; i < _mainEngineReelsCount; i++)
            {
                // Lights the logo for each reel that has no mini slot and each reel before the
                // first mini slot. For example, FirstMiniSlotIndex 3 lights reels 0 and 1.
                if(message.ReelsWithoutMiniSlots.Contains(i) || i < message.FirstMiniSlotIndex - 1)
                    _topPersonLogo[i].PostStateMachineEvent("on");
            }
        }

        public void Handle(Slot118Events.MiniSlotsCompleted message)
        {
            SlotScene.FindById(DarknessId).PostStateMachineEvent("default");
            // Turns off all five glows, including any lit by the closed-slot action.
            foreach (var topPersonSprite in _topPersonLogo)
            {
                topPersonSprite.PostStateMachineEvent("off");
            }
        }

        /// <summary>
        /// Replaces the current scene reference without disposing it, so callers dispose the
        /// earlier mini slot first.
        /// </summary>
        public virtual void LoadMiniSlot(int gameZone)
        {
            MiniSlotScene = new Slot118MiniSlotScene(gameZone, MachineEnvironment.ResourceFactory);
            MiniSlotScene.Initialize(SlotScene);
        }
        
        /// <summary>
        /// An index of 0 disposes whichever mini slot is loaded. In every case the reference is
        /// cleared afterwards.
        /// </summary>
        public void DisposeMiniSlot(int minislotIndex = 0)
        {
            if (MiniSlotScene != null)
            {
                MiniSlotScene.Dispose(minislotIndex);
                MiniSlotScene = null;
            }
        }

        public override void Dispose()
        {
            DisposeMiniSlot();
            
            base.Dispose();
        }
    }
}
