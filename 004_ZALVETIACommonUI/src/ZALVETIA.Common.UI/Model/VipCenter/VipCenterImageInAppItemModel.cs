/*
 * Image in-app item that can have one other image item attached to it, forming a single
 * root-to-child link. The attached item takes the root's group type.
 */
using System;
using ZALVETIA.Common.Model;
using TelmeRia.Core;
using Slots.Common.API.Model.LobbyService.InApp;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public class VipCenterImageInAppItemModel : VipCenterInAppItemModel
    {
        /// <summary>
        /// Both properties read straight through to the user message on each access.
        /// </summary>
        public bool IsTimerEnabled => UserMessage.Data.IsTimerEnabled;

        public DateTime Expiration => UserMessage.Expiration;

        /// <summary>
        /// Set only on an attached item, pointing at the item it hangs from.
        /// </summary>
        private VipCenterImageInAppItemModel _parentItem;

        public VipCenterImageInAppItemModel AttachedItem { get; private set; }
        public bool IsAttached => _parentItem != null;

        public bool ShowWithAnim { get; set; }

        public VipCenterImageInAppItemModel(int id, UserMessage userMessage, bool isEliteUser)
            : base(id, userMessage, isEliteUser)
        {
        }

        /// <summary>
        /// Works from the root whichever side it is called on: if this item is attached, the loop
        /// climbs to its parent and breaks the link on the way. Any old attachment of the root is
        /// then cleared and replaced by item. Example: A holds B; B.AttachToOriginalItem(C) unlinks
        /// B from A, then attaches C to A with A's group type. Passing null only clears the link.
        /// </summary>
        public void AttachToOriginalItem(VipCenterImageInAppItemModel item)
        {
            var root = this;
            while (root._parentItem != null)
            {
                root = root._parentItem;
                root.AttachedItem._parentItem = null;
                root.AttachedItem = null;
            }

            if (root.AttachedItem != null)
                root.AttachedItem._parentItem = null;
            root.AttachedItem = item;

            if (item != null)
            {
                item._parentItem = root;
                item.GroupType = root.GroupType;
            }
        }

        public void DetachFromOriginalItem()
        {
            AttachToOriginalItem(null);
        }
    }
}
