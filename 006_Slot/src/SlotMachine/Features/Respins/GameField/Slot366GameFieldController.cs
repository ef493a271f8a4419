/*
 * Keys the game fields by type and drives them together with the slot control node. It can shake
 * the whole slot, reset every field to its default state, and play the win state on one field
 * chosen by type.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField
{
    public class Slot366GameFieldController
    {
        private readonly Lazy<ControlNode> _slotControl;
        private readonly Dictionary<string, ISlot366GameField> _gameFieldDictionary;
        public Slot366GameFieldController(ISlotSceneProvider slotSceneProvider, IList<ISlot366GameField> gameFields)
        {
            // ToDictionary throws if two fields share a Type, so each type must be unique.
            _gameFieldDictionary = gameFields.ToDictionary(x => x.Type);
            _slotControl = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("slot_ctrl"));
        }
        public Task ShakeGameFieldAsync(CancellationToken token)
        {
            // The slot_ctrl node is resolved lazily, on the first shake.
            return _slotControl.Value.PostStateMachineEventSafeAsync("slot_shake", token).WithCancellation(token);
        }

        public void EnableGrids()
        {
            _gameFieldDictionary.ForEach(x =>
            {
                x.Value.Show();
            });
        }

        public void ShowMegaJackpotWon(string type)
        {
            // An unknown type is ignored rather than throwing.
            if (_gameFieldDictionary.ContainsKey(type))
            {
                _gameFieldDictionary[type].Win();
            }
        }
    }
}
