/*
 * Chooses which symbol a reel's mystery symbols become. It prefers the mapping feature in the spin
 * response and otherwise picks at random from the configured replacements. When there is no
 * current spin response, it uses the spin inside the start-game response.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot311.Config.FakeReels;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot311.FakeReels
{
    public class Slot311MysteryIconProvider : ISlot311MysteryIconProvider
    {
        private readonly Slot311FakeReelsConfig _fakeReelsConfig;
        private readonly IReelsConfig _reelsConfig;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot311MysteryIconProvider(Slot311FakeReelsConfig fakeReelsConfig,
            IReelsConfig reelsConfig,
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _fakeReelsConfig = fakeReelsConfig;
            _reelsConfig = reelsConfig;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
        }

        public int GetIconForReel(int reelId)
        {
            var response = _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;
            // From is a position, and its remainder by ReelCount gives the reel, e.g. with 5 reels
            // From 7 belongs to reel 2. Only the first matching mapping is used.
            var mapping = response.GetMappingFeature().FirstOrDefault(i => (i.From % _reelsConfig.ReelCount) == reelId);
            // When no mapping matches this reel, the result is a random replacement, so repeated
            // calls can return different ids.
            if (mapping == null)
                return _fakeReelsConfig.MysteryIconReplacements.RandomElement();

            return mapping.To;
        }
    }
}
