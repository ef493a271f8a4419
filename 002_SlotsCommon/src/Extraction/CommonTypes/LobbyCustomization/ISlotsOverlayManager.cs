/*
 * Manages overlays on slot icons. Slot model instances are added with AddSlotModelInstanceAsync.
 * Overlays are added or removed either by slot ID or, in the Custom variants, against a specific
 * SlotModelV2, and each single-overlay method has a plural form that takes several overlay type
 * strings. All add and remove calls are async and take a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Slots.Common.LobbyCustomization
{
    public interface ISlotsOverlayManager {
        Task AddSlotModelInstanceAsync(SlotModelV2 slotModel, CancellationToken token);

        Task AddOverlayAsync(int slotId, string overlayType, CancellationToken token);
        Task AddOverlaysAsync(int slotId, IEnumerable<string> overlayTypes, CancellationToken token);

        Task AddCustomOverlayAsync(SlotModelV2 slotModel, string overlayType, CancellationToken token);
        Task AddCustomOverlaysAsync(SlotModelV2 slotModel, IEnumerable<string> overlayTypes, CancellationToken token);

        Task RemoveOverlayAsync(int slotId, string overlayType, CancellationToken token);
        Task RemoveOverlaysAsync(int slotId, IEnumerable<string> overlayTypes, CancellationToken token);
        Task RemoveCustomOverlayAsync(SlotModelV2 slotModel, string overlayType, CancellationToken token);
        Task RemoveCustomOverlaysAsync(SlotModelV2 slotModel, IEnumerable<string> overlayTypes, CancellationToken token);

        /// <summary>
        /// Unlike the add and remove methods, this lookup is synchronous and returns the overlay
        /// node for one type on one slot model.
        /// </summary>
        AbstractNode GetOverlayUiControl(string overlayType, SlotModelV2 slotModel);
        /// <summary>
        /// Returns the jackpot overlay controllers for a slot ID as a read-only list.
        /// </summary>
        IReadOnlyList<ISlotJackpotOverlayController> GetJackpotOverlayControllers(int slotId);
        /// <summary>
        /// This is the only synchronous call that acts on all slot instances at once.
        /// </summary>
        void CleanupSlotInstances();
    }
}
