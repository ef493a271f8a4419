/*
 * Highlights panel items by jackpot id and resets all items to their default state, using the
 * items the jackpot panel holds. The async methods ignore their token and finish synchronously.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Jackpot.Panel
{
    public class Slot321JackpotPanelUiController
    {
        private readonly IJackpotPanel<Slot321JackpotPanelItem> _jackpotPanel;

        public Slot321JackpotPanelUiController(IJackpotPanel<Slot321JackpotPanelItem> jackpotPanel)
        {
            _jackpotPanel = jackpotPanel;
        }

        public Task AddHighlightAsync(IEnumerable<int> jackpotIds, CancellationToken token)
        {
            // A null id list is ignored; ids are processed in the order given.
            jackpotIds?.ForEach(AddHighlight);
            return Task.CompletedTask;
        }

        public Task ResetHighlightAsync(CancellationToken token)
        {
            ResetHighlights();
            return Task.CompletedTask;
        }

        public void AddHighlight(int jackpotId)
        {
            // An id with no matching item is skipped silently.
            GetItem(jackpotId)?.ShowWin();
        }
        
        public void ResetHighlights()
        {
            _jackpotPanel.Items.ForEach(item => item.ShowDefault());
        }
        
        private Slot321JackpotPanelItem GetItem(int jackpotId)
        {
            // If several items share an id, only the first one in panel order is used.
            return _jackpotPanel.Items.FirstOrDefault(x => x.JackpotId == jackpotId);
        }
    }
}
