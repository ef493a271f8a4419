/*
 * Payloads for chat events, and the string constants that name those events. Received and removed
 * messages carry the chat's updated UnreadMessageCount. The manager update repeats the four fields
 * of ChatManagerInfoResponse. The constants hold the event names as literal strings, so any
 * comparison must match them exactly.
 */
namespace Slots.Common.API.Model.Chat.Messaging
{
    public class ChatManagerInfoUpdatedModel
    {
        public string Name { get; set; }
        public string PhotoUrl { get; set; }
        public bool Online { get; set; }
        public string Status { get; set; }
    }

    public class ChatMessageReceivedModel
    {
        public string MessageId { get; set; }
        public string SenderId { get; set; }
        public string Text { get; set; }
        public long Ts { get; set; }
        public string ChatId { get; set; }
        public int UnreadMessageCount { get; set; }
    }

    public class ChatMessageRemovedModel
    {
        public string ChatId { get; set; }
        public string SenderId { get; set; }
        public string MessageId { get; set; }
        public int UnreadMessageCount { get; set; }
    }

    public class ChatMessageTypes
    {
        /// <summary>
        /// These are const, so their values are compiled into callers in other assemblies, and
        /// changing one means rebuilding those callers.
        /// </summary>
        public const string NewChatMessage = "newChatMessage";
        public const string RemoveChatMessage = "removeChatMessage";
        public const string ManagerProfileUpdate = "managerProfileUpdate";
    }
}
