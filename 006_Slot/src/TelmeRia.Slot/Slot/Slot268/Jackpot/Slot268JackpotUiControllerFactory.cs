using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot
{
    /// <summary>Finds a jackpot's node ("jackpot_{id}") in the slot scene. The node names are a guess.</summary>
    public class Slot268JackpotUiControllerFactory
    {
        private readonly ISlotSceneProvider _sceneProvider;

        public Slot268JackpotUiControllerFactory(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
        }

        public ControlNode Create(int jackpotId)
        {
            return _sceneProvider.SlotScene?.FindById<ControlNode>("jackpot_" + jackpotId);
        }
    }
}
