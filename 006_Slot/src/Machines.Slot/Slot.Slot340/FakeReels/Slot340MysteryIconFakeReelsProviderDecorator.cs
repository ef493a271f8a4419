/*
 * Wraps another fake-reels provider and swaps in random replacements for mystery icons. The
 * decorator copies the inner provider's reels, looks up each icon id in the replacement mapping,
 * and replaces every mapped id with a random pick from its list. Unmapped ids stay unchanged. A
 * new random choice is made on each call.
 */
namespace TelmeRia.Slot.Slot.Slot340.FakeReels
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.FakeReels;
    using Monosyne.Ext.Utils;

    public class Slot340MysteryIconFakeReelsProviderDecorator : IFakeReelsProvider
    {
        private readonly IFakeReelsProvider _decoreeProvider;
        private readonly ISlot340MysteryReplacementConfig _replacementConfig;

        public Slot340MysteryIconFakeReelsProviderDecorator(
            IFakeReelsProvider decoreeProvider,
            ISlot340MysteryReplacementConfig replacementConfig)
        {
            _decoreeProvider = decoreeProvider;
            _replacementConfig = replacementConfig;
        }

        public List<List<int>> GetFakeReels()
        {
            // The copy comes first so that replacing icons does not change the lists held by the
            // decorated provider.
            var fakes = _decoreeProvider.GetFakeReels().ConvertAll(reel => new List<int>(reel));

            for (var i = 0; i < fakes.Count; i++)
            {
                for (var j = 0; j < fakes[i].Count; j++)
                {
                    var iconId = fakes[i][j];

                    // Only ids that are keys in the mapping get replaced. An id that is not a key
                    // stays as it is.
                    if (_replacementConfig.MysteryIconReplacementsMapping.ContainsKey(iconId))
                    {
                        var replacement =
                            _replacementConfig.MysteryIconReplacementsMapping[iconId].RandomElement();

                        fakes[i][j] = replacement;
                    }
                }
            }

            return fakes;
        }
    }
}
