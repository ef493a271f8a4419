/*
 * Updates items of the jackpot panel, each found under the panel node by an id of the form
 * jackpot_item_N. Listed items are dimmed, and each item's symbol holder text is set from a list
 * of strings.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot343
{
    public class Slot343JackpotPanelController
    {
        private const string JackpotPanel = "jackpot";
        private const string ItemCount = "symbol_holder";
        private const string JpItem = "jackpot_item_{0}";

        private readonly Lazy<ControlNode> _panelObject;

        public Slot343JackpotPanelController(ISlotSceneProvider sceneProvider)
        {
            _panelObject = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(JackpotPanel));
        }

        public void SetCapturedItems(IList<int> itemIds)
        {
            foreach (var id in itemIds)
            {
                GetItemObjectById(id).PostStateMachineEvent("dimmed");
            }
        }

        public void SetItemsMultiplier(IList<string> multipliersText)
        {

            // The list index is the item number, so entry 0 goes to jackpot_item_0 and entry 1 to
            // jackpot_item_1.
            for (int i = 0; i < multipliersText.Count; i++)
            {
                GetItemObjectById(i).FindById<TextRendererNode>(ItemCount).TextLineRenderer.Text = multipliersText[i];
            }
        }

        private ControlNode GetItemObjectById(int id)
        {
            return _panelObject.Value.FindById<ControlNode>(string.Format(JpItem, id));
        }
    }
}
