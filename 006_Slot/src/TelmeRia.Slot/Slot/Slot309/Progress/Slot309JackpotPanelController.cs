/*
 * Finds the jackpot panel node in the slot scene by its id and each jackpot item as a child node
 * named from the item id. Items are dimmed by posting the "dimmed" state event to them.
 * SetCapturedItems dims a whole list of ids at once. SetCapturedItemAsync dims only the item the
 * data provider reports as captured on the last spin. SetItemsMultiplier writes texts into the
 * items by list position.
 */
namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Slot.Scene;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;

    /// <summary>
    /// The jackpot panel of the slot 309 super free spins: one item per jackpot of the progressive, with its multiplier;
    /// the items captured are dimmed.
    /// </summary>
    public class Slot309JackpotPanelController
    {
        private const string JackpotPanel = "jackpot";
        private const string ItemCount = "symbol_holder";
        private const string JpItem = "jackpot_item_{0}";
        private const string CapturedState = "dimmed";

        private readonly Slot309ProgressiveDataProvider _dataProvider;
        private readonly Lazy<ControlNode> _panelObject;

        public Slot309JackpotPanelController(ISlotSceneProvider sceneProvider, Slot309ProgressiveDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
            // The scene search is deferred to the first call that needs the panel and then done
            // only once, so later calls reuse the same node.
            _panelObject = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(JackpotPanel));
        }

        public void SetJackpotPanelState(string state)
        {
            _panelObject.Value.PostStateMachineEvent(state);
        }

        public void SetCapturedItems(IList<int> itemIds)
        {
            foreach (var id in itemIds)
            {
                GetItemObjectById(id).PostStateMachineEvent(CapturedState);
            }
        }

        public Task SetCapturedItemAsync(CancellationToken token)
        {
            var winItem = _dataProvider.GetWinItem();
            // When the last spin captured no item, there is nothing to animate, and a completed
            // task lets callers await both cases the same way.
            return winItem == null
                ? Task.CompletedTask
                : GetItemObjectById(winItem.id).PostStateMachineEventAsync(CapturedState, token);
        }

        public void SetItemsMultiplier(IList<string> multipliersText)
        {
            // The list index doubles as the item id, so texts must be ordered by item id starting
            // at 0; for example, three texts fill jackpot_item_0, jackpot_item_1 and
            // jackpot_item_2.
            for (int i = 0; i < multipliersText.Count; i++)
            {
                GetItemObjectById(i).FindById<TextRendererNode>(ItemCount).TextLineRenderer.Text = multipliersText[i];
            }
        }

        private ControlNode GetItemObjectById(int id)
        {
            // For example, id 2 is looked up as "jackpot_item_2" under the panel node.
            return _panelObject.Value.FindById<ControlNode>(string.Format(JpItem, id));
        }
    }
}
