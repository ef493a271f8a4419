/*
 * Initialize takes the regular engine from the multi engine environment, listens for its stops and
 * wraps the stop transitions of the first and the following free spins. The wrapped animation is
 * then built lazily from the current response. For a free spin with random wild icons it flies a
 * burst to each of them in parallel, then plays the transition's own animation. Each landing
 * starts the static animation and records its position. When the reels stop, the stopped entities
 * at those places get the rule's wild as their drawable, and the next Accelerate stops every
 * static animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    /// <summary>
    /// Slot 178's random wilds in free spins: when a free spin's reels hold random wild icons (the replace rule's), a burst
    /// wild flies to each of them before the reels stop, its static reference animation plays there, and once the reels
    /// have stopped the icon is drawn as the wild it stands for (as slot 179's random wilds do). The start of the flight,
    /// above the middle of the reels, is a guess.
    /// </summary>
    internal class Slot178ReferenceFrespinWildReplacerComponent : ListenerSlotComponent, IListener<TelmeRia.Slot.Events.ReelsEvents.Accelerate>
    {
        /// <summary>
        /// Pause between the start and the stop of one flight; all flights run side by side, so
        /// they take this long together.
        /// </summary>
        private const int FlyingDuration = 1000;

        private readonly IIconReplaceRule _iconReplaceRule;
        private readonly FreeSpinsActivityEngineDetector _freeSpinsDetector;
        private readonly Slot178SoundComponent _soundComponent;
        private readonly Slot178ReferenceFliyngAnimationComponent _flyingAnimation;
        private readonly Slot178StaticReferenceAnimationComponent _staticAnimation;

        private ReelEngine _reelEngine;
        private Vector2D _symbolSize;
        /// <summary>
        /// Filled when the animation is built, read and emptied when the reels stop.
        /// </summary>
        private readonly List<IconIndex> _wildIcons = new List<IconIndex>();
        /// <summary>
        /// Positions of the static animations that are playing, emptied on the next acceleration.
        /// </summary>
        private readonly List<Vector2D> _shownWilds = new List<Vector2D>();

        public Slot178ReferenceFrespinWildReplacerComponent(IIconReplaceRule iconReplaceRule, FreeSpinsActivityEngineDetector freeSpinsDetector,
            Slot178SoundComponent soundComponent, Slot178ReferenceFliyngAnimationComponent flyingAnimation,
            Slot178StaticReferenceAnimationComponent staticAnimation)
        {
            _iconReplaceRule = iconReplaceRule;
            _freeSpinsDetector = freeSpinsDetector;
            _soundComponent = soundComponent;
            _flyingAnimation = flyingAnimation;
            _staticAnimation = staticAnimation;
        }

        public override void Initialize()
        {
            base.Initialize();

            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            _reelEngine = environment.MultiReelEngines.ReelEngines[Slot178Constants.RegularEngineIndex];
            _reelEngine.SlotsStoped += OnSlotsStopped;
            _symbolSize = _reelEngine.ReelConfig.SymbolSize;

            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopBeginFreeSpin);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopFreeSpin);
        }

        public override void Unsubscribe()
        {
            if (_reelEngine != null)
            {
                // Guards against Unsubscribe running before Initialize has set the engine.
                _reelEngine.SlotsStoped -= OnSlotsStopped;
            }

            base.Unsubscribe();
        }

        public void Handle(TelmeRia.Slot.Events.ReelsEvents.Accelerate message)
        {
            _shownWilds.ForEach(position => _staticAnimation.StopAnimation(position));
            _shownWilds.Clear();
        }

        private void AddAnimationOnTransition(IResponseTransition<SpinResponse> transition)
        {
            // The transition's own action is captured once, before the lazy animation replaces it.
            var baseAnimation = transition.TransitionAction;
            // The factory reads the current response only when the animation is needed, not when
            // it is set up.
            transition.SetLazyAnimation(() => CreateAnimationActions(GameStateMachine.Stop.CurrentResponse, baseAnimation));
        }

        private AbstractIntervalAction CreateAnimationActions(SpinResponse current, AbstractIntervalAction baseAnimation)
        {
            // Cleared on every build so that a spin without wilds replaces nothing when the reels
            // stop.
            _wildIcons.Clear();
            if (current == null || !_freeSpinsDetector.IsActive(current))
            {
                return baseAnimation;
            }

            _wildIcons.AddRange(GetWildIcons(current));
            if (_wildIcons.Count == 0)
            {
                return baseAnimation;
            }

            // Start point is half the reels' width across and one symbol above them: with 5 reels
            // of 200, that is (500, -height).
            var start = new Vector2D(_symbolSize.X * Slot178Constants.ReelCount / 2, -_symbolSize.Y);
            var actions = _wildIcons.Select(icon => GetFlyAction(start, GetPositionInReel(icon))).ToList();
            // Every flight ends before the transition's own animation plays.
            return new SequenceInterval(new ParallelInterval(actions), baseAnimation);
        }

        private AbstractIntervalAction GetFlyAction(Vector2D start, Vector2D end)
        {
            // Direction in radians from start to end: from (500, -200) to (100, 100), Atan2(300,
            // -400) ≈ 2.50.
            var angle = (float)Math.Atan2(end.Y - start.Y, end.X - start.X);
            return new SequenceInterval(
                new FuncIntervalAction(() => _flyingAnimation.StartAnimation(start, end, angle), true),
                new EmptyIntervalAction(FlyingDuration),
                new FuncIntervalAction(() =>
                {
                    _flyingAnimation.StopAnimation(start, end);
                    _staticAnimation.StartAnimation(end);
                    _shownWilds.Add(end);
                    _soundComponent.PlaySound(Slot178SoundType.Icon33);
                }, true));
        }

        private Vector2D GetPositionInReel(IconIndex icon)
        {
            return new Vector2D(_symbolSize.X * icon.Reel + _symbolSize.X / 2, _symbolSize.Y * icon.Line + _symbolSize.Y / 2);
        }

        private IEnumerable<IconIndex> GetWildIcons(SpinResponse response)
        {
            var reels = response.ViewReels;
            for (var reel = 0; reel < reels.Count; reel++)
            {
                for (var line = 0; line < reels[reel].Count; line++)
                {
                    if (_iconReplaceRule.IsRandomWildIcon(reels[reel][line]))
                    {
                        // DrawableIndex keeps the original random wild id, which the rule later
                        // turns into its wild.
                        yield return new IconIndex(reel, line, reels[reel][line], true);
                    }
                }
            }
        }

        private void OnSlotsStopped()
        {
            foreach (var icon in _wildIcons)
            {
                // Positions without a stopped entity are skipped by the null-conditional.
                _reelEngine.GetStopedEntity(icon.Reel, icon.Line)
                    ?.AddComponent(ComponentNames.DrawableIndex, _iconReplaceRule.GetReplacedWildIcon(icon.DrawableIndex));
            }

            // Emptied so that a later stop does not redraw the same icons again.
            _wildIcons.Clear();
        }
    }
}
