/*
 * Request and response shapes for chat: history paged by offset and count, marking messages read
 * up to a message id, sending text, and reading chat, manager and message info. Requests use
 * lowercase public fields and responses use properties, and every name is what gets serialized.
 */
namespace Slots.Common.API.Model.Chat
{
    public class ChatHistoryRequest
    {
        public long offset;
        public long count;
    }

    public class ChatInfoResponse
    {
        public string Id { get; set; }
        public string ManagerId { get; set; }
        public long LastReadMessageId { get; set; }
        public int UnreadMessageCount { get; set; }
        public long MessageCount { get; set; }
    }

    public class ChatManagerInfoResponse
    {
        public string Name { get; set; }
        public string PhotoUrl { get; set; }
        public bool Online { get; set; }
        public string Status { get; set; }
    }

    public class ChatMarkMessageAsReadRequest
    {
        public long last_read_message_id;
    }

    public class ChatMessageInfoResponse
    {
        public string Id { get; set; }
        public string SenderId { get; set; }
        public string Text { get; set; }
        public long Ts { get; set; }
    }

    public class ChatSendMessageRequest
    {
        public string text;
    }
}
