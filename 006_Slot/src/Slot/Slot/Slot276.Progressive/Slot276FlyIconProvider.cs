/*
 * Finds the cells of the current spin's visible reels whose icon id is a key of the flying config.
 * These are the icons that feed a progress feature.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;

namespace TelmeRia.Slot.Slot.Slot276.Progressive
{
    public class Slot276FlyIconProvider
    {
        private readonly ISlot276FlyingConfig _flyingConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot276FlyIconProvider(ISlot276FlyingConfig flyingConfig,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _flyingConfig = flyingConfig;
            _responseProvider = responseProvider;
        }

        public IEnumerable<IconIndex> GetFlyIcons()
        {
            // The keys are copied to a list on every call, and the response is read at call time.
            // Calling this after a new spin therefore searches the new reels.
            return _responseProvider.Current.ViewReels.Find(_flyingConfig.FeatureIdByIconId.Keys.ToList());
        }
    }
}
