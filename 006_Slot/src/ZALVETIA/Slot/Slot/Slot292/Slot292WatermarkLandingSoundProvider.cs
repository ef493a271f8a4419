/*
 * Picks the landing sound for a watermark icon: it asks the landing state provider for the icon's
 * state and returns the sound of the sound scene node named "watermark_" + state + "_sound".
 */
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292WatermarkLandingSoundProvider
    {
        private readonly IStickyWatermarkLandingStateProvider _landingStateProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot292WatermarkLandingSoundProvider(ISlotSceneProvider slotSceneProvider, IStickyWatermarkLandingStateProvider landingStateProvider)
        {
            _slotSceneProvider = slotSceneProvider;
            _landingStateProvider = landingStateProvider;
        }

        public SoundPlayerNode GetSound(int iconId)
        {
            var landingState = _landingStateProvider.GetLandingState(iconId);
            // The node lookup is repeated on each call rather than cached.
            return _slotSceneProvider.SoundScene.FindById<AbstractNode>("watermark_" + landingState + "_sound").GetSound();
        }
    }
}
