using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot377.Features.BonusGame
{
    /// <summary>
    /// Turns the slot scene into the pick bonus board (whose "bonus_x_y" items <see cref="Slot377PickBonusGameProcessor"/> plays)
    /// and back: with its intro at the bonus start, straight to the board on a restore.
    /// </summary>
    public class Slot377BeginPickBonusGameUiController
    {
        private const string PickBonusNodeId = "pick_bonus";
        private const string StartState = "start";
        private const string RestoreState = "restore";
        private const string HideState = "hide";

        private readonly Lazy<ControlNode> _pickBonusNode;

        public Slot377BeginPickBonusGameUiController(ISlotSceneProvider slotSceneProvider)
        {
            _pickBonusNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(PickBonusNodeId));
        }

        public Task PickBonusStartAsync(CancellationToken token)
        {
            return _pickBonusNode.Value.PostStateMachineEventAsync(StartState, token);
        }

        public Task RestorePickBonusAsync(CancellationToken token)
        {
            return _pickBonusNode.Value.PostStateMachineEventAsync(RestoreState, token);
        }

        public Task HidePickBonusAsync(CancellationToken token)
        {
            return _pickBonusNode.Value.PostStateMachineEventAsync(HideState, token);
        }
    }
}
