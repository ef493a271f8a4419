/*
 * Prize grid scene in which each numbered item node shows a cell's prize value and jackpot state.
 * A cell is addressed by PrizeGridItemData.Position, which indexes the items found by the item_{0}
 * pattern, so the position must fall within that list. Set updates a cell at once, ShowAppear
 * plays its landing state, and WinAsync plays its win state and returns the event's task.
 * ShowAsync, Restore and Hide act on the whole grid.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.UI
{
    [SlotResource("slot/prize_grid/scene.object")]
    [NotUniquePerMoment(3)]
    public class Slot278PrizeGridUiControl : UiControl
    {
        private const string CoinTextId = "coin_txt";

        private IList<ControlNode> _items;
        private List<TextRendererNode> _texts;
        private readonly IDictionary<int, string> _jackpots = new Dictionary<int, string>
        {
            {0, "mini"},
            {1, "minor"},
            {2, "major"},
            {3, "mega"},
        };

        public Slot278PrizeGridUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            // The order found here defines the positions used by every other method. _texts is
            // filled in the same order, so both lists share indexes.
            _items = _sceneObject.FindAllByPattern<ControlNode>("item_{0}");
            _texts = new List<TextRendererNode>();
            foreach (var item in _items)
                _texts.Add(item.FindById<TextRendererNode>(CoinTextId));
        }

        public ContainerNode GetItem(int index)
        {
            // The item's first child serves as the holder for icons placed on that cell. The
            // result is null if that child is not a ContainerNode.
            return _items[index].Children[0] as ContainerNode;
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync("show", token);
        }

        public void Restore()
        {
            _sceneObject.PostStateMachineEvent("static");
        }

        public void Set(PrizeGridItemData item)
        {
            _texts[item.Position].TextLineRenderer.Text = item.Value.ToShortenedStringEx();
            _items[item.Position].PostStateMachineEvent(GetState(item));
        }

        public Task WinAsync(PrizeGridItemData newItem, CancellationToken token)
        {
            // For example, a jackpot 1 item posts minor_win, and a plain prize posts num_win.
            var state = GetState(newItem) + "_win";
            // The text is updated before the win state is posted.
            _texts[newItem.Position].TextLineRenderer.Text = newItem.Value.ToShortenedStringEx();
            return _items[newItem.Position].PostStateMachineEventAsync(state, token);
        }

        public void ShowAppear(PrizeGridItemData item)
        {
            _items[item.Position].PostStateMachineEvent($"{GetState(item)}_landing");
        }

        private string GetState(PrizeGridItemData item)
        {
            // A negative jackpot means a plain value. Indexes above 3 are not in the map and
            // throw.
            return item.Jackpot >= 0 ? _jackpots[item.Jackpot] : "num";
        }

        public void Hide()
        {
            _sceneObject.PostStateMachineEvent("default");
        }
    }
}
