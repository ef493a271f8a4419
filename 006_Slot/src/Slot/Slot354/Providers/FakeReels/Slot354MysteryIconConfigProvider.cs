using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Data;

namespace TelmeRia.Slot.Slot.Slot354.Providers
{
    /// <summary>Slot 354's mystery icons with the weights of the icons they become on the fake reels: none (its config names none).</summary>
    public class Slot354MysteryIconConfigProvider : IMysteryIconConfigProvider
    {
        private readonly Dictionary<int, MysteryWeights> _config = new Dictionary<int, MysteryWeights>();

        public Dictionary<int, MysteryWeights> GetConfig()
        {
            return _config;
        }
    }
}
