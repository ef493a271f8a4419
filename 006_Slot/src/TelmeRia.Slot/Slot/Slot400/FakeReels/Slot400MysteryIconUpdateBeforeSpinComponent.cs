using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;

namespace TelmeRia.Slot.Slot.Slot400.FakeReels
{
    /// <summary>
    /// Updates slot 400's fake reels before each spin, taking the mystery icon out of them.
    /// </summary>
    public class Slot400MysteryIconUpdateBeforeSpinComponent : Slot355MysteryIconUpdateBeforeSpinComponent
    {
        public Slot400MysteryIconUpdateBeforeSpinComponent(Slot400MultiEngineFakeReelsController fakeReelsController,
            TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> gameStateMachine)
            : base(fakeReelsController, gameStateMachine)
        {
        }
    }
}
