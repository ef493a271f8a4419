using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Bonus;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot277.SuperBonus
{
    /// <summary>
    /// What the super bonus popup shows, read from the spin response: the super bonus is the response's progressive
    /// (its size the free spins that lead to the bonus, its progress those played), and the wheel sectors already won
    /// are its reached checkpoints, each value a free spin mode that the bonus config maps to its sector. The reading
    /// of the progressive is a guess, made after VellaTix's provider of the same data (eight free spins to the bonus,
    /// the modes won mapped through SectorMappings).
    /// </summary>
    public class Slot277SuperBonusDataProvider : ISlot277SuperBonusDataProvider
    {
        private const int DefaultFreeSpinsToBonusCount = 8;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot277BonusConfig _bonusConfig;
        private readonly IAverageBetDataProvider _averageBetDataProvider;

        public Slot277SuperBonusDataProvider(IResponseProvider<SpinResponse> responseProvider, Slot277BonusConfig bonusConfig,
            IAverageBetDataProvider averageBetDataProvider)
        {
            _responseProvider = responseProvider;
            _bonusConfig = bonusConfig;
            _averageBetDataProvider = averageBetDataProvider;
        }

        public Slot277SuperBonusPopupDto GetData()
        {
            var progressive = _responseProvider.Current?.GetProgressiveState();
            var freeSpinsToBonus = progressive?.progressiveSize > 0 ? progressive.progressiveSize : DefaultFreeSpinsToBonusCount;
            var wonModes = GetWonModes(progressive);
            return new Slot277SuperBonusPopupDto
            {
                ActiveSectors = wonModes.Where(i => i < _bonusConfig.SectorMappings.Count).Select(i => _bonusConfig.SectorMappings[i]).ToList(),
                FreeSpinsLeft = freeSpinsToBonus - (progressive?.currentProgress ?? 0),
                AverageBet = _averageBetDataProvider.GetAverageBet()
            };
        }

        private static IList<int> GetWonModes(ProgressiveState progressive)
        {
            if (progressive?.checkpoints == null)
            {
                return new List<int>();
            }

            return progressive.checkpoints
                .Where(i => i.coordinate <= progressive.currentProgress && int.TryParse(i.value, out _))
                .Select(i => int.Parse(i.value))
                .ToList();
        }
    }
}
