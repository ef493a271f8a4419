/*
 * Landing animation component for slot 125. Whenever a watched icon starts landing, it launches a
 * flying object from that reel position. Initialize casts the machine environment to
 * MultiEngineMachineEnvironment to reach the reel engines, so this component needs a multi-engine
 * machine. The flight pauses while the game scene is inactive and stops in Deinitialize.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Components;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot125
{
    internal class Slot125WildLandingAnimationComponent : BaseLandingAnimationComponent<BaseLandingAnimator>
    {
        private const string FlyObjectName = "slot/wild_fly.object";

        protected Slot125FlyingObjectActivator FlyingObjectActivator;

        /// <summary>
        /// Only the given engine and the listed icon ids are watched. playLandingAfterStopPressed
        /// goes to the base unchanged.
        /// </summary>
        public Slot125WildLandingAnimationComponent(int engineIndex, bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(engineIndex.GetArray(), playLandingAfterStopPressed, iconsIds)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // The cast throws InvalidCastException on a machine environment that is not
            // multi-engine.
            var bonusMachineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;

            FlyingObjectActivator = new Slot125FlyingObjectActivator(
                MachineEnvironment.SlotScene,
                MachineEnvironment.Game,
                MachineEnvironment.ResourceFactory,
                bonusMachineEnvironment.MultiReelEngines.ReelEngines,
                FlyObjectName);

            // Subscribes every landing animator the base created, matched by the removal in
            // Deinitialize.
            _landingAnimators.ForEach(x => x.OnLandingStarted += OnLandingStarted);

            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            // The scene-activity handler is removed here, while the landing handlers and the
            // activator are released in Deinitialize.
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;

            base.Unsubscribe();
        }

        public override void Deinitialize()
        {
            FlyingObjectActivator.Stop();

            _landingAnimators.ForEach(x => x.OnLandingStarted -= OnLandingStarted);

            base.Deinitialize();
        }

        private void OnActiveChanged(GameComponent pulser)
        {
            // Pauses the flight while the game scene is inactive and resumes it when the scene
            // becomes active again.
            FlyingObjectActivator.Pause(!pulser.Active);
        }

        protected virtual void OnLandingStarted(int engineIndex, int reelIndex, int lineIndex, int iconId)
        {
            // Passes null for both trailing arguments. Subclasses can override this to use the
            // landing icon id or supply those values.
            FlyingObjectActivator.StartFlying(engineIndex, reelIndex, lineIndex, null, null);
        }
    }
}
