/*
 * Builds the fake reels that Slot356IconEnumerator draws from before a spin response exists: five
 * reels, each a fresh copy of the configured regular icon ids. Every call allocates new lists, so
 * callers can change them without touching the config. RegularIconsIds must be set, since copying
 * null throws ArgumentNullException.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot356.Configs;

namespace TelmeRia.Slot.Slot.Slot356.FakeReels
{
    internal class Slot356FakeReelsProvider : IFakeReelsProvider
    {
        private readonly Slot356IconsConfig _iconsConfig;

        public Slot356FakeReelsProvider(Slot356IconsConfig iconsConfig)
        {
            _iconsConfig = iconsConfig;
        }

        public List<List<int>> GetFakeReels()
        {
            return CreateFakeReels(_iconsConfig.RegularIconsIds);
        }

        private List<List<int>> CreateFakeReels(IList<int> fakeReels)
        {
            return new List<List<int>>
            {
                new List<int>(fakeReels),
                new List<int>(fakeReels),
                new List<int>(fakeReels),
                new List<int>(fakeReels),
                new List<int>(fakeReels)
            };
        }
    }
}
