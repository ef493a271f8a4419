/*
 * Runs the Slot180 random wild feature. When triggered, particles fly from the multiplier icon to
 * each icon being replaced, and the replacements then animate together. The substitute id is also
 * written into the current response's view reels. It builds on the Slot135 substitute-wild
 * component and starts only through TriggerAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components.RandomFeature;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using TelmeRia.Slot.Slot.Slot135.WildAnimations;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils.Tweeners;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot180.RandomFeatures
{
    internal class Slot180SubstituteWildComponent :
        Slot135SubstituteWildComponent, IRandomFeatureItem
    {
        private const string ParticleName = "particle_random_wild";

        private IReadOnlyList<AbstractNode> _particles;

        public Slot180SubstituteWildComponent(
            IIconsFinder finder,
            ISubstituteIconsHolder holder,
            int surrogateIconid)
            :
            base(finder, holder, null, surrogateIconid)
        {
        }

        public RandomFeatureType FeatureType => RandomFeatureType.wheel;

        /// <summary>
        /// Empty so the base flow runs only from TriggerAsync with its own awaiter.
        /// </summary>
        public override void Run(Awaiter<bool> awaiter)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            _particles = MachineEnvironment.SlotScene.FindAllById<AbstractNode>(ParticleName);
        }

        public Task TriggerAsync()
        {
            // The reference held across base.Run lets the base add its own before release, so the
            // returned task waits for all of them.
            var awaiter = new Awaiter<bool>();
            awaiter.AddRef();
            base.Run(awaiter);
            awaiter.Release();
            return awaiter.Task;
        }

        protected override void ProcessItems(Awaiter<bool> awaiter, IEnumerable<IconIndex> icons)
        {
            // Materialised once so the base and the loop below see the same icons.
            var arr = icons.ToList();
            base.ProcessItems(awaiter, arr);
            foreach (IconIndex ic in arr)
            {
                // Writes the holder's substitute id into each processed position of the current
                // response.
                GameStateMachine.Stop.CurrentResponse.ViewReels[ic.Reel][ic.Line] = _substituteIcons.GetSubstituteIconId(0);
            }
        }

        protected override AbstractIntervalAction GetSubstituteActions(IEnumerable<IconIndex> icons)
        {
            var arr = icons.ToList();
            AbstractIntervalAction flying = GetFlyingActions(arr);
            var replaces = arr.Select(GetSubstituteIconAction).ToList();

            return new SequenceInterval(
                flying,
                new ParallelInterval(replaces));
        }

        private AbstractIntervalAction GetFlyingActions(IEnumerable<IconIndex> secondaryIcons)
        {
            ReelEngine engine = ((GameEnvironment)MachineEnvironment).ReelEngine;
            // The source is the first icon whose id is a key of RandomMultiplierIconIds; First
            // throws if the spin has none.
            IconIndex source = SpinResult.FindIcons(i => Slot180Constants.RandomMultiplierIconIds.ContainsKey(i)).First();
            var sourceEntity = engine.GetStopedEntity(source.Reel, source.Line);
            var sourceIconPosition = engine.GetIconMiddlePosition(sourceEntity);

            var secondaryIconPositions = secondaryIcons
                .Select(i => engine.GetIconMiddlePosition(engine.GetStopedEntity(i.Reel, i.Line))).ToList();

            // Particle i flies to target i; with fewer particles than targets, the extra targets
            // get no particle.
            return new ParallelInterval(_particles.Take(secondaryIconPositions.Count)
                .Select((p, idx) => GetSingleParticleAction(p, sourceIconPosition, secondaryIconPositions[idx], 1000)).ToList());
        }

        private AbstractIntervalAction GetSingleParticleAction(AbstractNode particle, Vector2D source, Vector2D target, int duration)
        {
            // Posted while the action is built, so the particle shows before the flight starts;
            // Done returns it to default.
            particle.PostStateMachineEvent("show");
            var action = new InterpolateIntervalAction<Vector2D>
            {
                StartValue = source, EndValue = target,
                DurationInMilliseconds = duration,
                TimeFunction = f => Cubic.EaseIn(f),
                InterpolateFunction = GetInterpolateFuntion
            };
            action.ValueChange += value =>
            {
                particle.TransformModel.Position = value;
            };
            action.Done += () =>
            {
                particle.PostStateMachineEvent("default");
            };
            return action;
        }

        private Vector2D GetInterpolateFuntion(Vector2D src, Vector2D dest, float amount)
        {
            // The control point keeps the source X at the midpoint height, e.g. src (0,0) and dest
            // (100,200) give control (0,100). The path therefore leaves vertically and bends
            // toward the target.
            return Vector2D.SquaredBezierInterpolation(src, new Vector2D(src.X, ((src.Y + dest.Y) / 2f)), dest, amount);
        }

        protected override int CorrectIconId(int id)
        {
            // Shifts ids down by 42, e.g. 45 becomes 3.
            return id - 42;
        }
    }
}
