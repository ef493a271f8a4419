/*
 * Drives a dancer wild shared by the ordinary and free-spins variants. ProcessEnvironment builds
 * the dancer scene under reel 0's holder, plus a Slot94ReferenceObject that tracks which reels
 * hold dancers, plus a walk sequence that moves every dancer one reel left. Run checks the last
 * reel of the current spin response: when the subclass's IsNeedRun matches and re-spins remain, it
 * shows a dancer there and starts re-spin mode. When re-spins are over and no dancer is still
 * walking, it ends re-spin mode. Load must run before ProcessEnvironment, which uses the reel
 * count and scenes Load stores, and AddAnimation attaches the walk to state-machine transitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    public abstract class Slot94BaseDancersComponent : EnvironmentComponent, IRunnerComponent
    {
        /// <summary>
        /// Formatted with PathIndex, so each subclass loads its own dancer scene; for PathIndex 2
        /// the path becomes slot/wild/wild2.object.
        /// </summary>
        private const string ScenePath = "slot/wild/wild{0}.object";
        private readonly IEventAggregator _eventAggregator;
        private Game _game;
        private IResourceFactory _resourceFactory;
        protected IGraphicsSlotParams SlotParams;
        protected ReelEngine ReelEngine;
        protected Index DrawIdx;
        protected ContainerNode SlotScene;
        protected ContainerNode SoundsScene;

        protected ContainerNode Scene;
        protected Slot94ReferenceObject ReferenceObject;
        private SequenceInterval _girlWalkAction;
        protected ControlNode Dancer;
        protected ContainerNode[] ReelsPoints;
        private ContainerNode _startPoint;
        protected SoundPlayerNode BgAppearSound;
        protected SoundPlayerNode DancerSound;

        protected abstract int PathIndex { get; }
        protected abstract int IconIndex { get; }
        protected abstract bool IsNeedRun(List<int> lastReel);

        /// <summary>
        /// True when the current response has no re-spins left and the reference object still holds
        /// positions but no reel that is still playing, which is the state right after the last
        /// dancer has walked onto reel 0.
        /// </summary>
        protected bool IsFinishReSpin => GameStateMachine.Stop.CurrentResponse.ReSpinCount == 0 && ReferenceObject.IsNeedTransform;
        /// <summary>
        /// Read when the lazy transition animation is built, so a transition played with no dancers
        /// on the reels gets an empty action instead of the walk.
        /// </summary>
        public AbstractIntervalAction DancerAction => ReferenceObject.IsHaveDancers
                                                  ? _girlWalkAction
                                                  : new EmptyIntervalAction(0);

        protected Slot94BaseDancersComponent(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public override void Load(LoadContext context)
        {
            _game = context.Game;
            _resourceFactory = context.ResourceFactory;
            SlotParams = context.SlotParams;
            SlotScene = context.Scene;
            SoundsScene = context.SoundsScene;
            // Sized here but filled in ProcessEnvironment, one holder per reel.
            ReelsPoints = new ContainerNode[SlotParams.ReelCount];
        }
        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntering += InitGameOnParamedEntering;
        }
        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntering -= InitGameOnParamedEntering;
            }
        }
        public override void ProcessEnvironment()
        {
            ReelEngine = MachineEnvironment.ReelEngine;
            DrawIdx = ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            for (int i = 0; i < ReelsPoints.Length; i++)
            {
                // Holder ids run wildHolder_reel0, wildHolder_reel1 and so on; the reference
                // object places dancers at these nodes by reel index.
                var point = SlotScene.FindById<ContainerNode>($"wildHolder_reel{i}");
                ReelsPoints[i] = point;
            }
            // The dancer is parented under reel 0's holder, so that holder's draw order is saved
            // now and restored at the start of every walk.
            _startPoint = ReelsPoints[0];
            int walkDrawOrder = _startPoint.DrawOrder;
            Scene = _resourceFactory.Load<AbstractNode>(string.Format(ScenePath, PathIndex)) as ContainerNode;
            Dancer = Scene.FindById<ControlNode>("wild");
            // The reference object draws the dancer scene at each of its positions and stays
            // hidden until AddDancer shows it.
            ReferenceObject = new Slot94ReferenceObject(_game, Scene, ReelsPoints);
            ReferenceObject.AddChild(Scene);
            _startPoint.AddChild(ReferenceObject);
            ReferenceObject.SetVisibility(false);
            // Runs after the walk animation: puts the dancer back to its static state, lifts the
            // holder above everything and shifts each tracked dancer one reel left.
            var move = new FuncIntervalAction(() =>
            {
                Dancer.PostStateMachineEvent("static");
                _startPoint.DrawOrder = int.MaxValue;
                ReferenceObject.UpdatePositions();
            }, true);
            var returnDrawOrder = new FuncIntervalAction(() =>
            {
                _startPoint.DrawOrder = walkDrawOrder;
            }, true);
            // Order matters: the draw order is restored before walking and raised again after, so
            // the dancer is drawn normally while it walks and on top once it settles.
            _girlWalkAction = new SequenceInterval(returnDrawOrder, Dancer.PostStateMachineEventAndWait("walk"), move);
            BgAppearSound = SoundsScene.BfSearch<AbstractNode>("girl_bg_anim").GetSound();
            DancerSound = SoundsScene.FindById<AbstractNode>("girl_dance").GetSound();
            // Both dancer components share one wild activator: the first to get here creates it
            // with its own DancerSound and installs it, and the next only adds its dancer under
            // its icon index.
            var wildActivator = MachineEnvironment.WildActivator as Slot94WildActivator;
            if (wildActivator != null)
                wildActivator.AddDancer(IconIndex, Dancer);
            else
            {
                wildActivator = new Slot94WildActivator(ReelEngine, DancerSound);
                wildActivator.AddDancer(IconIndex, Dancer);
                MachineEnvironment.WildActivator = wildActivator;
            }
        }

        protected virtual void ToMakeRequestOnTriggered(Event @event)
        {
            if (IsFinishReSpin)
            {
                ClearAndApplyShift(IconIndex, 0);
            }
        }

        /// <summary>
        /// On game init, a saved response that still has re-spins left triggers recovery of dancers
        /// from the reels it shows.
        /// </summary>
        private void InitGameOnParamedEntering(SpinResponse current, SpinResponse previous)
        {
            var spin = GameStateMachine.Stop.CurrentResponse;
            if (spin.ReSpinCount > 0)
            {
                IsRecoveryRespins(spin.ViewReels);
            }
        }
        /// <summary>
        /// Adds a dancer for each reel whose every row shows IconIndex; for example, reel 2 filled
        /// with IconIndex puts a dancer at point 2, and an empty icon list also counts as full.
        /// Re-spin mode starts once if any reel matched, and the result tells whether one did.
        /// </summary>
        protected virtual bool IsRecoveryRespins(List<List<int>> viewReels)
        {
            bool isRecovery = false;
            for (int i = 0; i < viewReels.Count; i++)
            {
                var icons = viewReels[i];
                var longIcons = icons.Count(icon => icon == IconIndex);
                if (longIcons == icons.Count)
                {
                    ReferenceObject.AddDancer(i);
                    isRecovery = true;
                }
            }
            if (isRecovery)
                StartReSpins();
            return isRecovery;
        }
        /// <summary>
        /// Hides the reference object and drops its positions before redrawing reel reelIndex as
        /// the given icon.
        /// </summary>
        protected void ClearAndApplyShift(int iconIndex, int reelIndex)
        {
            Clear();
            ApplyShift(iconIndex, reelIndex);
        }
        /// <summary>
        /// Stops the animation of each stopped entity on the reel and resets its drawable index row
        /// by row; rows with no entity are skipped.
        /// </summary>
        protected void ApplyShift(int iconIndex, int reelIndex)
        {
            for (int j = 0; j < SlotParams.LineCount; j++)
            {
                var entity = ReelEngine.GetStopedEntity(reelIndex, j);
                if (entity != null)
                {
                    ReelEngine.StopAnimation(entity, string.Empty);
                    SetDrawId(j, iconIndex, entity);
                }
            }
        }

        /// <summary>
        /// Row 0 gets the complex index built from iconIndex and the size of the super symbol found
        /// for this component's IconIndex, and it is written only if it differs. Every other row
        /// gets -1. If no super symbol matches, row 0 is left as it is.
        /// </summary>
        private void SetDrawId(int slotRow, int iconIndex, Entity entity)
        {
            if (slotRow == 0)
            {
                var superSymbol = SlotParams.SuperSymbols.FirstOrDefault(item => item.Index == IconIndex);
                if (superSymbol != null)
                {
                    int complexIndex = Symbol.GetComplexIndex(iconIndex, superSymbol.Height, superSymbol.Width);
                    if (entity.Get<int>(DrawIdx) != complexIndex)
                    {
                        entity.Set(DrawIdx, complexIndex);
                    }
                }
            }
            else
            {
                entity.Set(DrawIdx, -1);
            }
        }
        private void Clear()
        {
            ReferenceObject.SetVisibility(false);
            ReferenceObject.Positions.Clear();
        }
        /// <summary>
        /// Captures the transition's current action first, then replaces it with a lazy factory
        /// that plays that action alongside DancerAction; the factory runs later, so the dancer
        /// check happens when the transition plays.
        /// </summary>
        protected void AddAnimation(ITransition transition)
        {
            var currentAnimation = transition.TransitionAction;
            transition.SetLazyAnimation(() => new ParallelInterval(DancerAction, currentAnimation));
        }
        /// <summary>
        /// async void: the caller gets control back at the first await, so completion is signalled
        /// only through awaiter, which is held with AddRef across the whole appearance and released
        /// after the popup-closed message.
        /// </summary>
        public virtual async void Run(Awaiter<bool> awaiter)
        {
            var spin = GameStateMachine.Stop.CurrentResponse;
            // IsNeedRun receives the last reel's icons and may keep them for AppearDancerAsync,
            // which is awaited only after it.
            var lastReel = spin.ViewReels[SlotParams.ReelCount - 1];
            if (IsNeedRun(lastReel) && spin.ReSpinCount > 0)
            {
                awaiter.AddRef();
                MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>();
                await AppearDancerAsync(awaiter);
                MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsClosed>();
                awaiter.Release();
            }
            // Checked even when no dancer appeared this spin, so the last re-spin still ends
            // re-spin mode.
            if (IsFinishReSpin)
            {
                EndReSpins();
            }
        }

        /// <summary>
        /// Starts re-spins, adds a dancer on the last reel, raises the holder to the top, sets
        /// every stopped entity of the last reel to drawable index 7 and then plays the background
        /// animation.
        /// </summary>
        protected virtual Task AppearDancerAsync(Awaiter<bool> awaiter)
        {
            StartReSpins();
            ReferenceObject.AddDancer();
            _startPoint.DrawOrder = int.MaxValue;
            for (int i = 0; i < SlotParams.LineCount; i++)
            {
                var entity = ReelEngine.GetStopedEntity(SlotParams.ReelCount - 1, i);
                entity?.Set(DrawIdx, 7);
            }
            return BgDancerAnimation(awaiter);
        }
        /// <summary>
        /// Only the first dancer on the board, when Positions holds exactly one entry, plays the
        /// background sound and the anim state before returning to static; later dancers skip this.
        /// </summary>
        protected async Task BgDancerAnimation(Awaiter<bool> awaiter)
        {
            if (ReferenceObject.Positions.Count == 1)
            {
                awaiter.AddRef();
                BgAppearSound.Play();
                await Dancer.PostStateMachineEventAsync("anim");
                Dancer.PostStateMachineEvent("static");
                awaiter.Release();
            }
        }

        /// <summary>
        /// Stops animations on every stopped entity of every reel.
        /// </summary>
        protected void StopAnimation()
        {
            for (int i = 0; i < SlotParams.ReelCount; i++)
            {
                StopAnimation(i);
            }
        }
        protected void StopAnimation(int reelIndex)
        {
            for (int j = 0; j < SlotParams.LineCount; j++)
            {
                var entity = ReelEngine.GetStopedEntity(reelIndex, j);
                if (entity != null)
                {
                    ReelEngine.StopAnimation(entity, string.Empty);
                }
            }
        }

        /// <summary>
        /// Sends the slot-specific Start, which the footer component turns into re-spin mode, and a
        /// core Start built with a fresh Awaiter and zero arguments.
        /// </summary>
        private void StartReSpins()
        {
            _eventAggregator.SendMessageAsync<Slot94ReSpinsEvents.Start>();

            _eventAggregator.SendMessage(new Start(new Awaiter(), 0, 0));
        }
        /// <summary>
        /// Mirror of StartReSpins for the end of re-spins, with a core End built from a fresh
        /// Awaiter and zero values.
        /// </summary>
        private void EndReSpins()
        {
            _eventAggregator.SendMessageAsync<Slot94ReSpinsEvents.End>();
            _eventAggregator.SendMessage(new End(new Awaiter(), 0, 0, 0d));
        }
    }
}
