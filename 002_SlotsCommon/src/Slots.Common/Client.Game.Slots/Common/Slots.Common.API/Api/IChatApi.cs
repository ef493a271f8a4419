/*
 * Declares asynchronous chat calls: reading chat info and a manager's info, reading message
 * history, sending text to a chat, and marking messages read up to a given message id.
 */
using Slots.Common.API.Model.Chat;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface IChatApi
    {
        Task<ChatInfoResponse> GetChatInfoAsync();
        Task<ChatManagerInfoResponse> GetManagerInfoAsync(string managerId);
        /// <summary>
        /// Defaults offset to 0 and the count to int.MaxValue, so a call passing only the chat id
        /// asks for the whole history from the start.
        /// </summary>
        Task<IEnumerable<ChatMessageInfoResponse>> GetChatHistoryAsync(string chatId, long offset = 0, long noOfMessages = int.MaxValue);
        Task<ChatMessageInfoResponse> SendMessageAsync(string chatId, string text);
        Task<object> TryMarkMessageAsReadAsync(string chatId, long lastReadMessageId);
    }
}
