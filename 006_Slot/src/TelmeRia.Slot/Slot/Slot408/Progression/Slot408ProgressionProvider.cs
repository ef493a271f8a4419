/*
 * Supplies milestone data and awarded ids to the progression controller. GetMilestones prefers the
 * current spin response. It falls back to the start-game response when there is no spin response
 * or its Milestones is null.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Model;

namespace TelmeRia.Slot.Slot.Slot408.Progression
{
    public class Slot408ProgressionProvider : ISlot408ProgressionProvider
    {
        private readonly ISlot408ProgressionConfig _slot408ProgressionConfig;
        private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot408MaasStartGameModel> _startGameResponseProvider;

        public Slot408ProgressionProvider(IResponseProvider<Slot408MaasStartGameModel> startGameResponseProvider,
            IResponseProvider<Slot408MaasSpinModel> responseProvider,
            ISlot408ProgressionConfig slot408ProgressionConfig)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _slot408ProgressionConfig = slot408ProgressionConfig;
        }

        public Dictionary<string, Slot390MilestoneBowlProgressionModel> GetMilestones()
        {
            return _responseProvider.Current?.Milestones ?? _startGameResponseProvider.Current?.Milestones;
        }

        /// <summary>
        /// Always returns all configured progression ids, whatever the response holds.
        /// </summary>
        public IEnumerable<string> GetAwardedElementsIds()
        {
            return _slot408ProgressionConfig.ProgressionIds;
        }
    }
}
