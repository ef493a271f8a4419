/*
 * Skips the scatter line animation when the response provider has no previous response, returning
 * a zero-length empty action instead. Once a previous response exists, the base class builds the
 * animation from the given response.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Scale.Animations;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot370.Animations
{
    internal class Slot370ScaleScatterAnimationComponent : ScaleScatterAnimationComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        public Slot370ScaleScatterAnimationComponent(string holderName, IReelEngine reelEngine, IGraphicsSlotParams slotParams, ISlotSceneProvider sceneProvider, 
            IResponseProvider<SpinResponse> responseProvider) : base(holderName, reelEngine, slotParams, sceneProvider)
        {
            _responseProvider = responseProvider;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // The zero-length action lets any sequence that contains it finish at once.
            if (_responseProvider.Previous == null) return new EmptyIntervalAction(0f);
            return base.BuildScatterLineAnimation(response);
        }
    }
}
