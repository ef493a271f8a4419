/*
 * Runs the four-pot free-spins feature: pot progress is tracked from the spin result's progressive
 * states, and after each spin one composite animation is built and played. In that animation, each
 * pot whose progress grew gets a leprechaun that throws coins once per step while the pot fills,
 * and a full pot falls and leaves a wild on its reel. _potsProgress is the shared memory between
 * spins: InitPots seeds it on Start or Recovery, and CreateAnimationActions compares against it to
 * find how many steps to animate, then overwrites it. Load must run before Unsubscribe, because
 * Unsubscribe detaches SlotStarted through the game reference that Load stores. Events handle
 * setup (Start, Recovery), teardown (End), the counter, skipping and paying out the accumulated
 * total when the popup closes.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;
using ReelsEngine;
using Slots.Common;
using Monosyne.Utils;
using System;
using System.Threading.Tasks;
using Triggered = TelmeRia.Slot.Events.SkipEvents.Triggered;
using PopupIsClosed = TelmeRia.Shared.Slot.Events.SlotEvents.PopupIsClosed;

namespace TelmeRia.Slot.Slot.Slot111
{
    internal class Slot111FreeSpinsComponent : Slot111BaseComponent,
        IListener<Start>, IListener<Recovery>, IListener<End>, IListener<UpdateCount>, IListener<Triggered>, IListener<PopupIsClosed>
    {
        private const int PotsCount = 4;
        /// <summary>
        /// Pot index i sits over reel i + 1, so reel 0 has no pot; every position and reel-entity
        /// lookup adds this shift.
        /// </summary>
        private const int PotsReelShift = 1;

        /// <summary>
        /// Source of the replacement icon indexes chosen in RemoveWildIcons.
        /// </summary>
        private readonly Random _random = new Random();
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Last progress shown for each pot; the difference from the new state's currentProgress
        /// gives the number of throw steps to animate.
        /// </summary>
        private readonly int[] _potsProgress = new int[PotsCount];

        private readonly ControlNode[] _pots = new ControlNode[PotsCount];
        /// <summary>
        /// Wilds and leprechauns are created lazily per pot index and set back to null when End
        /// removes them.
        /// </summary>
        private readonly AbstractNode[] _wilds = new AbstractNode[PotsCount];
        private readonly AbstractNode[] _leprechauns = new AbstractNode[PotsCount];

        private readonly FooterComponent _footer;
        private readonly IFaceliftFeatureChecker _faceliftFeatureChecker;
        /// <summary>
        /// Selects the bracketed label variants from Slot111Helper instead of the plain ones.
        /// </summary>
        private bool IsLacActive => _faceliftFeatureChecker.FaceliftEnabled();
        private IResourceFactory _resourceFactory;
        private ContainerNode _wildHolder;
        private ControlNode _potHolder;
        private ControlNode _progressBarHolder;
        private ControlNode _featureFrame;
        private BitmapTextNode _freeSpinCounter;
        /// <summary>
        /// Accumulated feature win shown in the footer: restored on slot start, increased when a
        /// win count-up finishes, and sent as a Win event and zeroed when the popup closes.
        /// </summary>
        private double _totalWin;
        private ISlotGame _graphicsSlotGame;

        public Slot111FreeSpinsComponent(IEventAggregator eventAggregator, IReelEngine reelEngine,
            IIconModel iconModel, IFramePulse framePulse, ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine, IFaceliftFeatureChecker faceliftFeatureChecker,
            FooterComponent footer, SlotStateListenerComponent stateListener) : base(reelEngine, iconModel, framePulse,
            slotSceneProvider, stateMachine, stateListener)
        {
            _eventAggregator = eventAggregator;
            _footer = footer;
            _faceliftFeatureChecker = faceliftFeatureChecker;
        }

        /// <summary>
        /// On slot start, restores the running total from SpinResult.freeSpinsAmount and shows it;
        /// nothing changes when there is no spin result yet.
        /// </summary>
        private void StartSlot()
        {
            if (SpinResult != null)
            {
                _totalWin = SpinResult.freeSpinsAmount;
                SetFooterWinValue(_totalWin);
            }
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _resourceFactory = context.ResourceFactory;
            _graphicsSlotGame = context.GraphicsSlotGame;

            // Unsubscribe removes this handler, so Load and Unsubscribe must be paired on the same
            // game object.
            _graphicsSlotGame.SlotStarted += StartSlot;
        }

        public override void Initialize()
        {
            base.Initialize();
            _potHolder = _slotSceneProvider.SlotScene.FindById<ControlNode>("fs_wild");
            _progressBarHolder = _slotSceneProvider.SlotScene.FindById<ControlNode>("progress_bar_holder");
            _wildHolder = _slotSceneProvider.SlotScene.FindById<ContainerNode>("freespins_holder");
            _featureFrame = _slotSceneProvider.SlotScene.FindById<ControlNode>("feature_frame");
            _freeSpinCounter = _slotSceneProvider.SlotScene.FindById<BitmapTextNode>("freespin_text");

            // Pot nodes are looked up as item_0 to item_3, so array index equals pot id.
            for (var i = 0; i < PotsCount; i++)
            {
                _pots[i] = _potHolder.FindById<ControlNode>("item_" + i);
            }
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            _graphicsSlotGame.SlotStarted -= StartSlot;
            base.Unsubscribe();
        }

        /// <summary>
        /// Returns without touching the awaiter when not in free spins, when there are no
        /// progressive states, or when nothing needs animating, so the caller is not held in those
        /// cases.
        /// </summary>
        public override void Run(Awaiter<bool> awaiter = null)
        {
            if (!IsFreeSpins) return;
            if (SpinResult?.progressiveStates == null) return;

            var animation = CreateAnimationActions(SpinResult);

            if (animation == null) return;

            // The reference added here is released only after the composite animation reports
            // Done.
            awaiter?.AddRef();

            _footer.Footer.ToBusyStop();

            // The previous action is stopped before the new composite action is started.
            GetActionActivator().Stop();
            GetActionActivator(animation).Start();

            // Hooks Done through add/remove lambdas so the awaiter is released from the
            // animation's Done event.
            EventUtils.SubscribeFireOnceEvent(
                a => { animation.Done += a; },
                a => { animation.Done -= a; },
                () => awaiter?.Release()
            );
        }

        /// <summary>
        /// Writes the footer's win_name label; does nothing if the footer has no such node.
        /// </summary>
        private void SetFooterWinText(string text)
        {
            var winNameLabel = _footer.Footer.SlotFooter.RootComponent.FindById<BitmapTextNode>("win_name");

            if (winNameLabel != null)
                winNameLabel.TextRenderer.Text = text;
        }

        /// <summary>
        /// Footer shows whole units; Math.Round uses banker's rounding by default, so 12.5 shows 12
        /// and 13.5 shows 14.
        /// </summary>
        private void SetFooterWinValue(double win)
        {
            _footer.Footer.SetWin((long)Math.Round(win));
        }

        /// <summary>
        /// async void handler: after a 500 ms delay it bails out if the machine's cancellation was
        /// requested, else sets up pots, zeroes the footer win, sets the total-win label and shows
        /// the starting spin count.
        /// </summary>
        public async void Handle(Start e)
        {
            await Task.Delay(500);

            if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested) return;

            ShowPots();
            InitPots();
            SetFooterWinValue(0);
            SetFooterWinText(IsLacActive ? Slot111Helper.LacTotalWinText : Slot111Helper.TotalWinText);
            UpdateFreeSpinsCount(e.TotalFreeSpins);
        }

        /// <summary>
        /// Recovery also rebuilds wilds for pots that are already full, but leaves the footer win
        /// value and the spin counter untouched.
        /// </summary>
        public void Handle(Recovery e)
        {
            ShowPots();
            InitPots();
            InitWilds();
            SetFooterWinText(IsLacActive ? Slot111Helper.LacTotalWinText : Slot111Helper.TotalWinText);
        }

        /// <summary>
        /// Teardown: pot holder hidden and progress bar shown, leprechauns removed, reels under
        /// full pots given random regular icons, then wild nodes removed and the label switched
        /// back to the plain win text.
        /// </summary>
        public void Handle(End e)
        {
            HidePots();
            RemoveLeprechauns();
            RemoveWildIcons();
            RemoveWilds();
            SetFooterWinText(IsLacActive ? Slot111Helper.LacWinText : Slot111Helper.WinText);
        }

        public void Handle(UpdateCount e)
        {
            UpdateFreeSpinsCount(e.CurrentFreeSpins);
        }

        /// <summary>
        /// A skip ends whatever action the activator currently holds.
        /// </summary>
        public void Handle(Triggered e)
        {
            GetActionActivator().End();
        }

        public void Handle(PopupIsClosed e)
        {
            UpdateBalanceAndResetTotalWin();
        }

        /// <summary>
        /// When still in free spins, leaves the footer in its busy-stop state and replaces the
        /// running action with an empty zero-length one.
        /// </summary>
        public override void Deinitialize()
        {
            base.Deinitialize();

            if (!IsFreeSpins) return;

            _footer.Footer.ToBusyStop();
            GetActionActivator().Action = new EmptyIntervalAction(0);
        }

        private void UpdateFreeSpinsCount(int count)
        {
            if (_freeSpinCounter != null)
            {
                _freeSpinCounter.TextRenderer.Text = count.ToString();
            }
        }

        /// <summary>
        /// Syncs pot visuals and _potsProgress to the current states. Each pot is reset to hide
        /// then default; a full pot goes back to hidden, and a partial pot gets a state named
        /// progress_4, so progress 2 posts "2_4". Zero progress stays on default. States are read
        /// by position, but pots are addressed by state id, and ids of 4 or more are skipped.
        /// </summary>
        private void InitPots()
        {
            if (!CanInitPots(SpinResult)) return;

            var states = SpinResult.progressiveStates;

            for (var i = 0; i < PotsCount; i++)
            {
                var state = states[i];

                if (state.id < PotsCount)
                {
                    _pots[state.id].PostStateMachineEvent("hide");
                    _pots[state.id].PostStateMachineEvent("default");

                    if (state.currentProgress == state.progressiveSize)
                    {
                        _pots[state.id].PostStateMachineEvent("hide");
                    }
                    else if (state.currentProgress > 0 && state.currentProgress < state.progressiveSize)
                    {
                        _pots[state.id].PostStateMachineEvent(state.currentProgress + "_" + PotsCount);
                    }

                    _potsProgress[state.id] = state.currentProgress;
                }
            }
        }

        /// <summary>
        /// Rebuilds one cycling wild per full pot, placed at the top row of reel id + 1: for pot id
        /// 2 the x offset is 3 symbol widths from the icon origin.
        /// </summary>
        private void InitWilds()
        {
            if (!CanInitPots(SpinResult)) return;
            var reels = GetReelsWithFullPot(SpinResult.progressiveStates);

            if (reels == null) return;

            foreach (var reel in reels)
            {
                var wild = CreateWild();

                wild.TransformModel.Position = _reelEngine.IconRenderObject.Node.TransformModel.Position +
                                               new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * (reel + PotsReelShift), 0);
                wild.PostStateMachineEvent("default");
                wild.PostStateMachineEvent("cycle");

                _wilds[reel] = wild;
            }
        }

        private void ShowPots()
        {
            _progressBarHolder.PostStateMachineEvent("hide");
            _potHolder.PostStateMachineEvent("show");
        }

        private void HidePots()
        {
            _progressBarHolder.PostStateMachineEvent("show");
            _potHolder.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Loads a leprechaun object into AnimationHolder; returns null when the resource cannot be
        /// loaded.
        /// </summary>
        private AbstractNode CreateLeprechaun()
        {
            var leprechaun = _resourceFactory.Load<AbstractNode>("slot/leprechaun.object");

            if (leprechaun == null) return null;

            AnimationHolder.AddChild(leprechaun);

            return leprechaun;
        }

        /// <summary>
        /// Loads a wild object into the free-spins holder; returns null when the resource cannot be
        /// loaded.
        /// </summary>
        private AbstractNode CreateWild()
        {
            var wild = _resourceFactory.Load<AbstractNode>("slot/fs_wild.object");

            if (wild == null) return null;

            _wildHolder.AddChild(wild);

            return wild;
        }

        /// <summary>
        /// Detaches every leprechaun and clears its slot, so the next GetLeprechaunAnimation
        /// creates a fresh one.
        /// </summary>
        private void RemoveLeprechauns()
        {
            for (var i = 0; i < PotsCount; i++)
            {
                if (_leprechauns[i] != null)
                {
                    AnimationHolder.RemoveChild(_leprechauns[i]);
                    _leprechauns[i] = null;
                }
            }
        }

        private void RemoveWilds()
        {
            for (var i = 0; i < PotsCount; i++)
            {
                if (_wilds[i] != null)
                {
                    _wildHolder.RemoveChild(_wilds[i]);
                    _wilds[i] = null;
                }
            }
        }

        /// <summary>
        /// Replaces every row of each full-pot reel with a random drawable index from 3 to 10
        /// inclusive, since Random.Next excludes its upper bound. Reel index is shifted by
        /// PotsReelShift to match the pot.
        /// </summary>
        private void RemoveWildIcons()
        {
            if (SpinResult?.progressiveStates == null) return;

            var reels = GetReelsWithFullPot(SpinResult.progressiveStates);

            if (reels == null || reels.Count == 0) return;

            for (var i = 0; i < reels.Count; i++)
            {
                var reel = reels[i] + PotsReelShift;
                for (var j = 0; j < _reelEngine.ReelConfig.LineCount; j++)
                {
                    _reelEngine.GetStopedEntity(reel, j).Set(DrawableIndex, _random.Next(3, 11));
                }
            }
        }

        /// <summary>
        /// Returns the first outer index i where viewReels[i][reel + 1] is a pot icon (ids 13, 14,
        /// 15 or 17), or 0 if none match; the result is used as the leprechaun's row.
        /// </summary>
        private int GetLineForReel(List<List<int>> viewReels, int reel)
        {
            for (var i = 0; i < viewReels.Count; i++)
            {
                if (!Slot111Helper.IsProgressiveIcon(viewReels[i][reel + 1])) continue;

                return i;
            }

            return 0;
        }

        /// <summary>
        /// Collects the ids of full pots (progress equal to size) among the first four states;
        /// returns null rather than an empty list when none are full, so callers must null-check.
        /// </summary>
        private List<int> GetReelsWithFullPot(List<ProgressiveState> states)
        {
            List<int> reels = null;

            for (var i = 0; i < PotsCount; i++)
            {
                if (states[i].currentProgress != states[i].progressiveSize) continue;

                if (reels == null) reels = new List<int>();

                reels.Add(states[i].id);
            }

            return reels;
        }

        /// <summary>
        /// Sends the rounded total as a Win event only when something was won, then zeroes it so a
        /// later close does not pay it again.
        /// </summary>
        private void UpdateBalanceAndResetTotalWin()
        {
            if (_totalWin > 0)
            {
                MachineEnvironment.EventAggregator.SendMessageAsync(new Shared.Slot.Events.SlotEvents.Win((long)Math.Round(_totalWin), 0));
                _totalWin = 0;
            }
        }

        /// <summary>
        /// Counts the footer from the current total up to total + win over 1000 units of the
        /// action's timing. _totalWin itself changes only on Done, so a total of 200 and a win of
        /// 50 shows 200 rising to 250, then stores 250.
        /// </summary>
        private AbstractIntervalAction GetTotalWinUpdateAnimation(long win)
        {
            var animation = new InterpolateIntervalAction<double>().WithParameters(1000f, _totalWin,
                _totalWin + win, MathHelper.LinearInterpolation);

            animation.ValueChange += SetFooterWinValue;
            animation.Done += () => _totalWin += win;

            return animation;
        }

        private AbstractIntervalAction GetFrameAnimation()
        {
            return _featureFrame.GetAnimation("anim");
        }

        /// <summary>
        /// Lazily creates the pot's leprechaun, moves it to column reel + 1 and row line (each a
        /// whole symbol size), and returns a state-machine action for it or for a named child. Pot
        /// indexes of 4 or more give an empty action.
        /// </summary>
        private AbstractIntervalAction GetLeprechaunAnimation(int reel, int line, string animName,
            string childName = "")
        {
            if (reel >= _leprechauns.Length) return new EmptyIntervalAction(0);

            if (_leprechauns[reel] == null)
            {
                _leprechauns[reel] = CreateLeprechaun();
            }

            _leprechauns[reel].TransformModel.Position = _reelEngine.IconRenderObject.Node.TransformModel.Position +
                                                         new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * (reel + PotsReelShift),
                                                             _reelEngine.ReelConfig.SymbolSize.Y * line);

            // An empty childName targets the leprechaun root; otherwise the action comes from the
            // child with that id.
            return (childName == string.Empty ? _leprechauns[reel] : _leprechauns[reel].FindById<ControlNode>(childName))
                .GetStateMachineAction(animName);
        }

        /// <summary>
        /// The entity lookup and visibility change happen when the action runs, not when it is
        /// built, so they act on the reels as stopped at that moment.
        /// </summary>
        private AbstractIntervalAction GetEntityVisibleAnimation(int reel, int line, bool visible)
        {
            return new FuncIntervalAction(() =>
            {
                var entity = _reelEngine.GetStopedEntity(reel, line);
                _reelEngine.SetVisible(entity, visible);
            }, true);
        }

        private AbstractIntervalAction GetLeprechaunInitAnimation(int reel, int line)
        {
            return GetLeprechaunAnimation(reel, line, "init");
        }

        /// <summary>
        /// Leprechaun throw and coin flight play together; the coin child's state is chosen by row,
        /// so row 2 uses "line2".
        /// </summary>
        private AbstractIntervalAction GetLeprechaunThrowAnimation(int reel, int line)
        {
            var leprechaunThrowAnimation = GetLeprechaunAnimation(reel, line, "throw");
            var coinFlyAnimation = GetLeprechaunAnimation(reel, line, "line" + line, "coins_fly");

            return new ParallelInterval(leprechaunThrowAnimation, coinFlyAnimation);
        }

        private AbstractIntervalAction GetLeprechaunFinalAnimation(int reel, int line)
        {
            return GetLeprechaunAnimation(reel, line, "final");
        }

        private AbstractIntervalAction GetLeprechaunHideAnimation(int reel, int line)
        {
            return GetLeprechaunAnimation(reel, line, "empty");
        }

        /// <summary>
        /// Waits delay, then plays the pot's progress_4 animation; progress 3 with delay 1000 plays
        /// "3_4" after the pause.
        /// </summary>
        private AbstractIntervalAction GetUpdatePotAnimation(int reel, int progress, int delay)
        {
            if (reel >= _pots.Length) return new EmptyIntervalAction(0);
            var potAnimation = _pots[reel].GetAnimation(progress + "_" + PotsCount);

            return new SequenceInterval(new EmptyIntervalAction(delay), potAnimation);
        }

        private AbstractIntervalAction GetPotFallAnimation(int reel)
        {
            return reel >= _pots.Length ? new EmptyIntervalAction(0) : _pots[reel].GetAnimation("fall");
        }

        /// <summary>
        /// Lazily creates the pot's wild at the top of reel + 1 and returns its "anim" state
        /// action.
        /// </summary>
        private AbstractIntervalAction GetWildAnimation(int reel)
        {
            if (reel >= _wilds.Length) return new EmptyIntervalAction(0);

            if (_wilds[reel] == null)
            {
                _wilds[reel] = CreateWild();
            }

            _wilds[reel].TransformModel.Position = _reelEngine.IconRenderObject.Node.TransformModel.Position +
                                                   new Vector2D(_reelEngine.ReelConfig.SymbolSize.X * (reel + PotsReelShift), 0);

            return _wilds[reel].GetStateMachineAction("anim");
        }

        /// <summary>
        /// Builds the per-spin animation, or null when there are fewer than four states or nothing
        /// to show. For a pot whose stored progress rose, the sequence hides the reel icon, runs
        /// leprechaun init, then one step per unit of growth. From 1 to 3 that is two steps: pot
        /// "2_4" with a throw, then pot "3_4" with a throw followed by final. The icon is then
        /// shown again and the leprechaun hidden; a full pot adds fall and wild. Stored progress is
        /// overwritten even when it did not rise, so a drop updates silently.
        /// </summary>
        private AbstractIntervalAction CreateAnimationActions(SpinResult spinResult)
        {
            var progressiveStates = spinResult.progressiveStates;
            var viewReels = spinResult.viewReels;

            if (progressiveStates.Count < PotsCount) return null;

            var hasPotAnimation = false;

            var potAnimations = new List<AbstractIntervalAction>();
            var animations = new List<AbstractIntervalAction>();

            for (var i = 0; i < PotsCount; i++)
            {
                potAnimations.Clear();

                var progressiveState = progressiveStates[i];

                if (progressiveState.id < PotsCount)
                {
                    if (_potsProgress[i] < progressiveState.currentProgress)
                    {
                        var line = GetLineForReel(viewReels, i);

                        potAnimations.Add(GetEntityVisibleAnimation(i + PotsReelShift, line, false));
                        potAnimations.Add(GetLeprechaunInitAnimation(i, line));

                        var delta = progressiveState.currentProgress - _potsProgress[i];

                        for (var j = 0; j < delta; j++)
                        {
                            var throwAnimation = j == delta - 1
                                ? new SequenceInterval(GetLeprechaunThrowAnimation(i, line),
                                    GetLeprechaunFinalAnimation(i, line))
                                : GetLeprechaunThrowAnimation(i, line);

                            potAnimations.Add(new ParallelInterval(
                                GetUpdatePotAnimation(i, _potsProgress[i] + j + 1, 1000),
                                throwAnimation));
                        }

                        potAnimations.Add(GetEntityVisibleAnimation(i + PotsReelShift, line, true));
                        potAnimations.Add(GetLeprechaunHideAnimation(i, line));

                        if (progressiveState.currentProgress == progressiveState.progressiveSize)
                        {
                            potAnimations.Add(GetPotFallAnimation(i));
                            potAnimations.Add(GetWildAnimation(i));
                        }
                    }

                    _potsProgress[i] = progressiveState.currentProgress;

                    if (potAnimations.Count > 0)
                    {
                        hasPotAnimation = true;
                        animations.Add(new SequenceInterval(potAnimations));
                    }
                }
            }

            // At this point the list holds only pot sequences, so the frame animates only when
            // some pot changed.
            if (animations.Count > 0)
            {
                animations.Add(GetFrameAnimation());
            }

            if (spinResult.winAmount > 0)
            {
                animations.Add(GetTotalWinUpdateAnimation(spinResult.winAmount));
            }

            // With pot changes, skipping is enabled before and disabled after all animations run
            // in parallel; with only a win count-up, no skip events are sent.
            if (animations.Count == 0) return null;

            return !hasPotAnimation
                ? (AbstractIntervalAction)new ParallelInterval(animations)
                : new SequenceInterval(
                    new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync<TelmeRia.Slot.Events.SkipEvents.Enabled>(), true),
                    new ParallelInterval(animations),
                    new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync<TelmeRia.Slot.Events.SkipEvents.Disabled>(), true)
                );
        }

        /// <summary>
        /// Pots can be set up only when the result carries at least four progressive states.
        /// </summary>
        private bool CanInitPots(SpinResult spinResult)
        {
            return spinResult?.progressiveStates != null && spinResult.progressiveStates.Count >= PotsCount;
        }

    }
}
