using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon
{
    /// <summary>
    /// Puts the fake reels, their mystery icons replaced (the provider's decorator does it), on the spinning reels of every
    /// reel engine.
    /// </summary>
    public class MultiEngineMysteryIconFakeReelsController : MultiEngineFakeReelsController
    {
        public MultiEngineMysteryIconFakeReelsController(IMultiEngineIconEnumerators iconEnumerators,
            IFakeReelsProvider fakeReelsProvider) : base(iconEnumerators, fakeReelsProvider)
        {
        }
    }
}
