/*
 * On first read, builds a dictionary of the start game response's wheel feature prizes keyed by
 * their position, then caches it for later reads.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Machine;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot
{
    /// <summary>The prizes of slot 248's train: those of the start game's wheel feature, by their index.</summary>
    public class TrainPrizesProviderComponent : SlotComponent, ITrainPrizes
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private IReadOnlyDictionary<int, WheelPrize> _allPrizes;

        public TrainPrizesProviderComponent(IStartGameResponseProvider startGameResponseProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
        }

        /// <summary>
        /// Built only once, so later changes to the response are not seen. An empty dictionary
        /// results when any part of the chain is null; prizes [A,B] give {0:A, 1:B}.
        /// </summary>
        public IReadOnlyDictionary<int, WheelPrize> AllPrizes => _allPrizes ?? (_allPrizes =
            (_startGameResponseProvider.Response?.SpinResponse?.GetWheelFeature() ?? new List<WheelPrize>())
            .Select((prize, index) => (prize, index))
            .ToDictionary(p => p.index, p => p.prize));
    }
}
