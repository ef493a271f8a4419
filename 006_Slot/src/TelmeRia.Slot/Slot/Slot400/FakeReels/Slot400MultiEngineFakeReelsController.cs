using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;

namespace TelmeRia.Slot.Slot.Slot400.FakeReels
{
    /// <summary>
    /// Slot 400's fake reels: each engine's, with the mystery icon placeholder replaced (after a spin) or taken out (before one), as on slot 355.
    /// </summary>
    public class Slot400MultiEngineFakeReelsController : Slot355MultiEngineFakeReelsController
    {
        public Slot400MultiEngineFakeReelsController(IMultiEngineIconEnumerators iconEnumerators, IMultiEngineFakeReelsProvider fakeReelsProvider,
            ISlot355MultiEngineMysteryIconProvider mysteryIconProvider)
            : base(iconEnumerators, fakeReelsProvider, mysteryIconProvider)
        {
        }
    }
}
