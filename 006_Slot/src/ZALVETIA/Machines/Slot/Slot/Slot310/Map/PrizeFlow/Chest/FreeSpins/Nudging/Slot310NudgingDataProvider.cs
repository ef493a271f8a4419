/*
 * Builds per-reel nudging data from the current spin response, and returns null for reels that
 * have no dynamic icons. Otherwise the win tape is the reel's dynamic icon ids in position order,
 * and the offset is fixed at 1. The sign of the velocity depends on whether the wild sits first or
 * last on the visible reel.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Nudging;
using TelmeRia.Slot.Slot.Slot310.Configs;
using Monosyne;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Nudging
{
    public class Slot310NudgingDataProvider
    {
        private const int Offset = 1;
        
        private readonly Slot310FreeSpinsConfig _config;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot310NudgingDataProvider(Slot310FreeSpinsConfig config, IResponseProvider<SpinResponse> responseProvider)
        {
            _config = config;
            _responseProvider = responseProvider;
        }

        public Slot290NudgingData GetReelNudgingData(int reelIndex)
        {
            var view = _responseProvider.Current.ViewReels;
            var dynamicIcons = _responseProvider.Current.GetAllDynamicIcons();
            // Dynamic icons are matched to the reel by their value field, compared here with the
            // reel index.
            var exist = dynamicIcons.Any(i => i.value == reelIndex);
            
            if (exist == false)
            {
                return null;
            }
            
            var data = new Slot290NudgingData();
            data.Offset = Offset;
            var dynamicIconsOrdered = from d in dynamicIcons
                where d.value == reelIndex
                orderby d.position
                select d.id;
            
            data.WinTape = dynamicIconsOrdered.ToList();
            
            if (view[reelIndex].First() == _config.WildId)
            {
                data.Velocity = new Vector2D(0f, (float)_config.NudgingVelocityByY);
            }
            
            // When both the first and the last symbols are wild, this check runs second, so the
            // negative Y velocity wins. When neither is wild, Velocity keeps its default.
            if (view[reelIndex].Last() == _config.WildId)
            {
                data.Velocity = new Vector2D(0f, (float)(-_config.NudgingVelocityByY));
            }

            return data;
        }
    }
}
