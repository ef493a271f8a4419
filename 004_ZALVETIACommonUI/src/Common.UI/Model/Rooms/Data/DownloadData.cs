/*
 * Tracks one icon download: the slot id, the icon it fills, an in-progress flag, and a
 * cancellation token source made for this download alone, so it can be stopped.
 */
using System.Threading;
using ZALVETIA.Common.UserInterface.Lobby.Items;

namespace ZALVETIA.Common.UI.Model.Rooms.Data
{
    internal class DownloadData
    {
        public bool InProgress { get; set; }

        public int SlotId { get; }

        public IDynamicIcon Icon { get; }

        public CancellationTokenSource TokenSource { get; }

        public DownloadData(int slotId, IDynamicIcon icon)
        {
            SlotId = slotId;
            Icon   = icon;

            TokenSource = new CancellationTokenSource();
        }
    }
}
