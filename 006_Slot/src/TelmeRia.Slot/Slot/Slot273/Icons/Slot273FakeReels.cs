using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FakeReel;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot273.Icons
{
    /// <summary>
    /// Puts 273's fake reels (the config's SpinedReels: the icons the reels show while they spin) on the spinning
    /// reels of every reel engine; an empty config leaves the engines' own.
    /// </summary>
    public class Slot273FakeReelsController : IFakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly Slot273FakeReelConfig _config;

        public Slot273FakeReelsController(IMultiEngineIconEnumerators iconEnumerators, Slot273FakeReelConfig config)
        {
            _iconEnumerators = iconEnumerators;
            _config = config;
        }

        public void UpdateFakeReels()
        {
            if (_config?.SpinedReels == null || _config.SpinedReels.Count == 0)
            {
                return;
            }

            foreach (var iconEnumerator in _iconEnumerators.IconEnumerators)
            {
                iconEnumerator.SetSpinedReels(_config.SpinedReels);
            }
        }
    }

    /// <summary>Sets 273's fake reels as the game starts (the InitGame state is entered).</summary>
    public class Slot273FakeReelsComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot273FakeReelsController _fakeReelsController;

        public Slot273FakeReelsComponent(IGameStateMachine<SpinResponse> stateMachine, Slot273FakeReelsController fakeReelsController)
        {
            _stateMachine = stateMachine;
            _fakeReelsController = fakeReelsController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetInitGame().Entered += _fakeReelsController.UpdateFakeReels;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetInitGame().Entered -= _fakeReelsController.UpdateFakeReels;
            base.Unsubscribe();
        }
    }
}
