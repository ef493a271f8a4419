/*
 * Adds icon overlays to an IOverlayHolder and plays a lock animation for a level string, each
 * asynchronously with a CancellationToken. AddOverlayAsync places a single IconOverlay.
 * AddOverlaysAsync takes a slot id and a read-only list of dynamic overlays, plus forceLocked and
 * forMca flags.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.GameIconFactory;
using ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems;

namespace ZALVETIA.Common.UI.Model.Rooms.OverlayControllers
{
    [Obsolete("This interface will be replaced by IOverlayControllerV2 after LobbyCustomization goes live!")]
    public interface IOverlayController
    {
        Task AddOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type, bool forMca, CancellationToken token);
        Task AddOverlaysAsync(
            long slotId,
            IOverlayHolder overlayHolder,
            IReadOnlyList<IconOverlay> dynamicOverlays,
            bool forceLocked,
            bool forMca,
            CancellationToken token);
        Task ShowLockAnimationAsync(IOverlayHolder overlayHolder, string level, CancellationToken token);
    }
}
