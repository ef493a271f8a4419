/*
 * Reads chat inboxes, manager details and message history, and sends messages or marks them as
 * read, against the chat server through the session-checking conveyor. Only the inbox address is
 * built once in the constructor. The other methods build a fresh address per call because a chat
 * or manager id is part of the path. Unlike the bonus and contest APIs here, every call uses
 * MakeRequestAsync rather than MakeRequestWithWrapExceptionAsync.
 */
using Slots.Common.API.Model.Chat;
using ApiCommunication.Network;
using Slots.Common.Network;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.API.Abstract;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class ChatApi : ApiBaseWithSessionCheck, IChatApi
    {
        private readonly RpcAddress _getChatInfoAddress;
        public ChatApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new BaseServerCommunicator(ServerType.Chat))
        {
            _getChatInfoAddress = CreateAddressGet("inbox");
        }

        public Task<ChatInfoResponse> GetChatInfoAsync()
        {
            return RequestConveyor.MakeRequestAsync<ChatInfoResponse>(_getChatInfoAddress, () => new
            {
            });
        }

        public Task<ChatManagerInfoResponse> GetManagerInfoAsync(string managerId)
        {
            // The manager id becomes a path segment, so this address is created on every call.
            var getManagerInfoAddress = CreateAddressGet($"manager/{managerId}");
            return RequestConveyor.MakeRequestAsync<ChatManagerInfoResponse>(getManagerInfoAddress, () => new
            {
            });
        }
      
        /// <summary>
        /// By default it asks from offset 0 for up to Int32.MaxValue (2147483647) messages, widened
        /// to long to fit the parameter.
        /// </summary>
        public Task<IEnumerable<ChatMessageInfoResponse>> GetChatHistoryAsync(string chatId, long offset = 0, long noOfMessages = Int32.MaxValue)
        {
            var getChatHistoryAddress = CreateAddressGet($"inbox/{chatId}/messages");
            return RequestConveyor.MakeRequestAsync<IEnumerable<ChatMessageInfoResponse>>(getChatHistoryAddress, () => new ChatHistoryRequest
            {
                offset = offset,
                count = noOfMessages
            });
        }

        public Task<ChatMessageInfoResponse> SendMessageAsync(string chatId, string text)
        {
            // Sending uses the query-string POST address variant, with the text carried in
            // ChatSendMessageRequest.
            var sendMessageAddress = CreateAddressPostWithQueryString($"inbox/{chatId}/messages");
            return RequestConveyor.MakeRequestAsync<ChatMessageInfoResponse>(sendMessageAddress, () => new ChatSendMessageRequest
            {
                text = text
            });
        }
        public Task<object> TryMarkMessageAsReadAsync(string chatId, long lastReadMessageId)
        {
            // The address is marked WithExpectNullData, and the result is typed as object because
            // no response model is mapped for this call.
            var markMessageAsReadAddress = CreateAddressPostWithQueryString($"inbox/{chatId}/read").WithExpectNullData();
            return RequestConveyor.MakeRequestAsync<object>(markMessageAsReadAddress, () => new ChatMarkMessageAsReadRequest
            {
                last_read_message_id = lastReadMessageId
            });
        }
    }
}
