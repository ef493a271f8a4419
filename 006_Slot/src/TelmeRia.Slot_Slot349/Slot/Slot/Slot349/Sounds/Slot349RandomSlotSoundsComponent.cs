/*
 * Limits random slot sounds during re-spins. A sound may run only when the base component allows
 * it and the current spin is not the last re-spin. The re-spin detector decides the last re-spin
 * by comparing the current and previous responses.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Scene;

// ReSharper disable CheckNamespace

namespace TelmeRia.Slot.Slot.Slot349.Sounds
{
    public class Slot349RandomSlotSoundsComponent : MaasRandomSlotSoundsComponent
    {
        private readonly IActivityReSpinDetector _activityReSpinDetector;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot349RandomSlotSoundsComponent(GameFeatureManager featureManager, ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine, IActivityReSpinDetector activityReSpinDetector,
            IResponseProvider<SpinResponse> responseProvider, bool isMultipler = false) :
            base(featureManager, slotSceneProvider, stateMachine, isMultipler)
        {
            _activityReSpinDetector = activityReSpinDetector;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// The arguments feed only the base check. The last re-spin test reads the response
        /// provider instead.
        /// </summary>
        protected override bool CanRun(SpinResponse current, SpinResponse previous) =>
            base.CanRun(current, previous) && !IsLastRespin();

        private bool IsLastRespin() =>
            _activityReSpinDetector.IsLastReSpin(_responseProvider.Current, _responseProvider.Previous);
    }
}
