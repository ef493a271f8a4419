/*
 * Builds a placeholder coin reward whose amount is drawn at random from the configured
 * FakeRewardSteps, with an additional multiplier of 1.
 */
using System;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Configs;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders
{
    public class Slot384FakeRewardGenerator
    {
        private readonly Slot384MainConfig _config;
        private readonly Random _random;
        
        public Slot384FakeRewardGenerator(Slot384MainConfig config)
        {
            _config = config;
            _random = new Random();
        }

        /// <summary>
        /// Random.Next(0, Count) excludes Count, so with four steps the index runs from 0 to 3. An
        /// empty list leaves no valid index, and the lookup throws.
        /// </summary>
        public Slot384GridPositionRewardDto GenerateFakeReward() =>
            new Slot384GridPositionRewardDto()
            {
                Type = "coins",
                Value = new Slot384GridPositionRewardValue()
                {
                    Amount = _config.PickBonusConfig.
                        FakeRewardSteps[_random.Next(0, _config.PickBonusConfig.FakeRewardSteps.Count)],
                    AdditionalMultiplier = 1
                }
            };
    }
}
