/*
 * Replaces the rewards at configured board positions with generated fake rewards when the green
 * mechanic's data is filtered. It reads the static position list stored in config under its own
 * color, Green.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Filters
{
    public class Slot384GreenGameMechanicDataFilter : ISlot384GameMechanicDataFilter
    {
        private readonly Slot384MainConfig _config;
        private readonly Slot384FakeRewardGenerator _fakeRewardGenerator;

        public Slot384BowlColor Color { get; } = Slot384BowlColor.Green;

        public Slot384GreenGameMechanicDataFilter(Slot384MainConfig config, Slot384FakeRewardGenerator fakeRewardGenerator)
        {
            _config = config;
            _fakeRewardGenerator = fakeRewardGenerator;
        }
        
        /// <summary>
        /// Each configured position is written through the dictionary indexer, so a missing key is
        /// added and an existing reward is overwritten. Every position gets its own newly generated
        /// fake reward.
        /// </summary>
        public void Filter(Dictionary<int, Slot384GridPositionRewardDto> data)
        {
            foreach (var position in _config.PickBonusConfig.GreenMechanicStaticPositions[Color])
            {
                data[position] = _fakeRewardGenerator.GenerateFakeReward();
            }
        }
    }
}
