using ReelsEngine;

namespace TelmeRia.Shared.Slot.FakeReels
{
    /// <summary>
    /// Puts the fake reels of the slot's provider on the spinning reels of the slot's one reel engine (the single-engine
    /// form of <see cref="MultiEngineFakeReelsController"/>).
    /// </summary>
    public class FakeReelsController : IFakeReelsController
    {
        private readonly IIconEnumerator _iconEnumerator;
        private readonly IFakeReelsProvider _fakeReelsProvider;

        public FakeReelsController(IIconEnumerator iconEnumerator, IFakeReelsProvider fakeReelsProvider)
        {
            _iconEnumerator = iconEnumerator;
            _fakeReelsProvider = fakeReelsProvider;
        }

        public void UpdateFakeReels()
        {
            _iconEnumerator.SetSpinedReels(_fakeReelsProvider.GetFakeReels());
        }
    }
}
