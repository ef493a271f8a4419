/*
 * Builds nudging data for one reel from the current spin response. The tape is the reel's view
 * icons, the offset is the number of dynamic icons, and a vertical velocity is chosen from the
 * first dynamic icon's position.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.Config.Nudging;
using Monosyne;
using Slots.Common.API.Model.Machine;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Nudging
{
    public class Slot290NudgingDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot290NudgingConfig _nudgingConfig;

        public Slot290NudgingDataProvider(IResponseProvider<SpinResponse> responseProvider,
                                          Slot290NudgingConfig nudgingConfig)
        {
            _responseProvider = responseProvider;
            _nudgingConfig = nudgingConfig;
        }

        public Slot290NudgingData GetReelNudgingData(int reelIndex)
        {
            var nudgingData = new Slot290NudgingData();
            var dynamicIcons = _responseProvider.Current.GetAllDynamicIcons();
            nudgingData.WinTape = _responseProvider.Current.ViewReels[reelIndex].ToList();
            // The offset is the count of all dynamic icons in the response, not a position.
            nudgingData.Offset = dynamicIcons.Count;
            // With no dynamic icons, the velocity stays at its default value and the tape is the
            // unchanged view reel.
            if (dynamicIcons.Any())
            {
                DynamicIcon dynamicIcon = dynamicIcons.First();
                // A position at or beyond NudgingDownPosition gives a positive Y velocity, and one
                // at or below NudgingUpPosition gives a negative Y velocity. Both checks run, so
                // if both hold, the negative value is kept because it is written last.
                if (dynamicIcon.position >= _nudgingConfig.NudgingDownPosition)
                {
                    nudgingData.Velocity = new Vector2D(0, _nudgingConfig.VelocityY);
                }

                if (dynamicIcon.position <= _nudgingConfig.NudgingUpPosition)
                {
                    nudgingData.Velocity = new Vector2D(0, -_nudgingConfig.VelocityY);
                }

                // Every dynamic icon in the response writes its id into this reel's tape at its
                // position, in ascending position order. The List indexer throws if a position is
                // outside the tape.
                foreach (var icon in dynamicIcons.OrderBy(i => i.position))
                {
                    nudgingData.WinTape[icon.position] = icon.id;
                }
            }

            return nudgingData;
        }
    }
}
