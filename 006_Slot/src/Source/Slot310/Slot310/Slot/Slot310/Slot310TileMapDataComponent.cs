using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Components;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot310.Map.Data
{
    public class Slot310TileMapDataComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly ITileMapDataController _dataController;


        public Slot310TileMapDataComponent(IGameStateMachine<SpinResponse> stm, ITileMapDataController dataController)
        {
            _stm = stm;
            _dataController = dataController;
        }

        private void OnMakeRequestExited(Event e)
        {
            _dataController.UpdateTileMapWithMovementData();
        }
    }
}
