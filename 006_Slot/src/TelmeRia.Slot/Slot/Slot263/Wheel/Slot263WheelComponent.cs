using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot263.Footer;

namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
    /// <summary>
    /// Slot 263's wheel: when the reels stop with the scatter wild on the start, lucky and finish reels (the reels
    /// whose landing Slot263WheelAnticipationComponent anticipates) outside free spins, the footer is locked while the
    /// wheel turns and shows its win, then unlocked. When the wheel turns, and that it turns on these reels, is a guess
    /// from the wheel's anticipation and the footer's locker.
    /// </summary>
    internal class Slot263WheelComponent : SlotComponent
    {
        private static readonly int[] WheelReelIds = { 1, 2, 3 };
        private const int WinMode = 0;

        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IReelEngine _engine;
        private readonly ISlot263WheelAnimationsController _animations;
        private readonly FooterLockerBridge _footerLocker;
        private readonly int _iconId;

        private bool IsOnFreeSpins => _response.Current.TotalFreeSpins > 0 && !_response.Current.FreeSpins.IsBegin;

        public Slot263WheelComponent(IResponseProvider<SpinResponse> response, IReelEngine engine,
            ISlot263WheelAnimationsController animations, FooterLockerBridge footerLocker, Slot263Config config)
        {
            _response = response;
            _engine = engine;
            _animations = animations;
            _footerLocker = footerLocker;
            _iconId = config.ScatterWildIconId;
        }

        public override void Initialize()
        {
            base.Initialize();
            _engine.SlotsStoped += OnSlotsStoped;
        }

        public override void Deinitialize()
        {
            _engine.SlotsStoped -= OnSlotsStoped;
            base.Deinitialize();
        }

        private void OnSlotsStoped()
        {
            if (!IsOnFreeSpins && WheelReelIds.All(reel => _response.Current.ViewReels[reel].Contains(_iconId)))
            {
                TurnWheel();
            }
        }

        private async void TurnWheel()
        {
            _footerLocker.SetLocked(true);
            _animations.ShowRotateAnim();
            await _animations.ShowTransitionAnimAsync();
            _animations.HideAnim();
            _animations.ShowWin(WinMode);
            await _animations.ShowAnimAsync();
            _animations.StopAnimations();
            _footerLocker.SetLocked(false);
        }
    }
}
