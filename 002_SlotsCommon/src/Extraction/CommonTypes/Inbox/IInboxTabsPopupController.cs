/*
 * Contract for the inbox tabs popup controller. It extends the item invalidator with list edits
 * that insert or remove inbox entities relative to an anchor entity, and it registers child
 * controllers. It also provides animation holder nodes for coins and toga tokens, dim and undim
 * actions, and pending invite handling. CancellationToken gives callers a token to pass to their
 * async work.
 */
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Entities.Inbox;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Slots.Common.Inbox
{
    public interface IInboxTabsPopupController : IInboxItemInvalidator
    {
        void InsertAfter(IInboxEntity entity, IEnumerable<IInboxEntity> inboxItems);
        void RemoveAfter(IInboxEntity entity, IEnumerable<IInboxEntity> inboxItems);
        void RemoveItems(IEnumerable<IInboxEntity> inboxItems);

        void AddController(ControllerBase controller);
        IControllerFactory ControllerFactory { get; }
        ContainerNode CoinsAnimationHolder { get; set; }
        ContainerNode TogaTokensAnimationHolder { get; set; }
        Action Dim { get; }
        Action UnDim { get; }
        void DecreaseAcceptAllEntityCounter();
        void RemoveItem(IInboxEntity internalUser);
        void InvalidateGameFriendsList();
        /// <summary>
        /// Confirmed and declined invites are passed as separate lists of long IDs.
        /// </summary>
        void SetAcceptedPendingView(List<long> confirmed, List<long> declined);
        void RemoveAllPendingInvites();
        CancellationToken CancellationToken { get; }
    }
}
