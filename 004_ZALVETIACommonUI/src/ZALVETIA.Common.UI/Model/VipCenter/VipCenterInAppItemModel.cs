/*
 * Base model for VIP center items backed by a user message. The constructor copies title,
 * priority, ids, view count and the action count from the message. It locks elite-ribbon items for
 * non-elite users and maps the message type to a group. GetBonusOnce hands out each action type's
 * bonus at most once per instance.
 */
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.Model;
using TelmeRia.Core;
using Monosyne.Fsm;
using Slots.Common.API.Model.LobbyService.InApp;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public class VipCenterInAppItemModel : VipCenterItemModelBase
    {
        public UserMessage UserMessage { get; }

        public MessageContentType ContentType => UserMessage.ContentType;

        public string Url => UserMessage.Url;

        public int ActionsCount { get; }

        /// <summary>
        /// CurrentAction uses this as its index, so it must stay within 0 to ActionsCount - 1 to
        /// yield an action.
        /// </summary>
        public int ActionIndex { get; set; }

        /// <summary>
        /// Null when the message has no actions or ActionIndex is out of range.
        /// </summary>
        public UserMessageAction CurrentAction => UserMessage.Data.Actions?.ElementAtOrDefault(ActionIndex);

        public bool HasEliteRibbon { get; }

        private readonly HashSet<InAppActionType> _requestedBonusActionTypes = new HashSet<InAppActionType>();

        protected VipCenterInAppItemModel(int id, UserMessage userMessage, bool isEliteUser) : base(id)
        {
            UserMessage = userMessage;
            // A missing title becomes an empty string.
            Title = UserMessage.Data.Title ?? string.Empty;
            Priority = UserMessage.Priority;
            InAppId = UserMessage.Id;
            ViewCount = UserMessage.ViewCount;
            // Zero when the message has no action list.
            ActionsCount = UserMessage.Data.Actions?.Count ?? 0;
            HasEliteRibbon = UserMessage.Data.ShowEliteRibbon;
            // Locked only when the ribbon is shown and the user is not elite.
            IsLocked = HasEliteRibbon && !isEliteUser;
            GroupType = GetGroupType(userMessage);
        }

        /// <summary>
        /// Returns the first bonus for the action type. A second request for the same type returns
        /// null.
        /// </summary>
        public UserMessageBonus GetBonusOnce(InAppActionType actionType)
        {
            if (_requestedBonusActionTypes.Contains(actionType))
                return null;

            var result = UserMessage.Bonuses?.FirstOrDefault(b => b.Action == actionType);

            // The type is recorded only when a bonus was found, so a type with no bonus can be
            // asked for again.
            if (result != null)
                _requestedBonusActionTypes.Add(actionType);

            return result;
        }

        /// <summary>
        /// VipCenter and VipCenterV2 map to VipCenter; NewsFeed, BurningCRM and NewsFeedReferral
        /// map to NewsFeed. Every other type falls back to VipCenter.
        /// </summary>
        private VipCenterGroupType GetGroupType(UserMessage message)
        {
            switch (message.Data.Type)
            {
                case MessageType.VipCenter:
                case MessageType.VipCenterV2:
                    return VipCenterGroupType.VipCenter;
                case MessageType.NewsFeed:
                case MessageType.BurningCRM:
                case MessageType.NewsFeedReferral:
                    return VipCenterGroupType.NewsFeed;
                default:
                    return VipCenterGroupType.VipCenter;
            }
        }
    }

    public static class VipCenterInAppItemModelExtensions
    {
        /// <summary>
        /// Returns the attached image item when there is one, otherwise the item passed in.
        /// </summary>
        public static VipCenterInAppItemModel AttachedOrDefault(this VipCenterInAppItemModel inAppItemModel)
        {
            if (inAppItemModel is VipCenterImageInAppItemModel imageModel && imageModel.AttachedItem != null)
                return imageModel.AttachedItem;

            return inAppItemModel;
        }
    }
}
