using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.Components.Sounds
{
    /// <summary>
    /// The random voice-over of a Maas slot after a win bigger than the bet: the bet is the one the slot's bet
    /// manager holds (a Maas spin response does not carry the bet per line and lines).
    /// </summary>
    public class MaasRandomSlotSoundsComponent : RandomSlotSoundsComponent
    {
        private readonly GameFeatureManager _featureManager;

        public MaasRandomSlotSoundsComponent(GameFeatureManager featureManager, ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine, bool isMultipler = false)
            : base(slotSceneProvider, stateMachine, isMultipler)
        {
            _featureManager = featureManager;
        }

        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            return current.WinAmount > _featureManager.TotalFeatureValue && !current.WinType.IsAnyExtraWin();
        }
    }
}
