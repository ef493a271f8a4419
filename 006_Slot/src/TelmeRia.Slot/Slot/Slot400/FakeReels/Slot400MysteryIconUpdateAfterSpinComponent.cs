using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;

namespace TelmeRia.Slot.Slot.Slot400.FakeReels
{
    /// <summary>
    /// Updates slot 400's fake reels after each spin's answer, so that they hold the answer's mystery icon.
    /// </summary>
    public class Slot400MysteryIconUpdateAfterSpinComponent : Slot355MysteryIconUpdateAfterSpinComponent
    {
        public Slot400MysteryIconUpdateAfterSpinComponent(IFakeReelsController fakeReelsController,
            TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> gameStateMachine)
            : base(fakeReelsController, gameStateMachine)
        {
        }
    }
}
