/*
 * Wraps the scene node whose id is "game_field_" plus the given type and drives its state machine.
 * Win posts "win" and Show posts "default".
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using System;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField
{
    public class Slot366GameField : ISlot366GameField
    {
        private readonly Lazy<Monosyne.Scene.V3.ControlNode> _gameField;
        public string Type { get; set; }
        public Slot366GameField(string type, ISlotSceneProvider sceneProvider)
        {
            Type = type;
            // The node is looked up on the first Win or Show, not at construction, so the scene
            // only has to be loaded by then.
            _gameField = new Lazy<Monosyne.Scene.V3.ControlNode>(() => sceneProvider.SlotScene.FindById<Monosyne.Scene.V3.ControlNode>("game_field_" + type));
        }
        public void Win()
        {
            _gameField.Value.PostStateMachineEvent("win");
        }

        public void Show()
        {
            _gameField.Value.PostStateMachineEvent("default");
        }
    }
}
