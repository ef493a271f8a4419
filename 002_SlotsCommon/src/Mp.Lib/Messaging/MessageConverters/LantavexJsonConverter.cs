/*
 * Turns raw messages into typed message objects through a JSON envelope. The extractor pulls an
 * id, a type and a JToken payload out of the raw message, and GetParsedRawMessage wraps them in a
 * ParsedRawMessage. GetMessageObject, GetPayloadObject and GetPayload then deserialize that token
 * into the requested type. Extraction and deserialization failures are rethrown as
 * MessageConvertException, with the original exception as the inner one.
 */
using System;
using Messaging;
using Newtonsoft.Json.Linq;

namespace Slots.Common.Messaging
{
    public class LantavexJsonConverter<TRawMessage> : IMessageConverter<TRawMessage, JsonPayload>
    {
        private readonly IRawMessagePayloadExtractor<TRawMessage, LantavexJsonMessageDto> _rawMessagePayloadExtractor;
        /// <summary>
        /// One array is reused by every GetMessageObject call. Its three slots hold id, type and
        /// payload, in that order.
        /// </summary>
        private readonly object[] _messageConstructorArgsCachedArray = new object[3];

        public LantavexJsonConverter(IRawMessagePayloadExtractor<TRawMessage, LantavexJsonMessageDto> rawMessagePayloadExtractor)
        {
            _rawMessagePayloadExtractor = rawMessagePayloadExtractor;
        }

        #region IMessageConverter implementation

        public ParsedRawMessage<TRawMessage, JsonPayload> GetParsedRawMessage(TRawMessage rawMessage)
        {
            try
            {
                var dto = _rawMessagePayloadExtractor.GetRawPayload(rawMessage);
                var jsonPayload = new JsonPayload(dto.payload);
                return new ParsedRawMessage<TRawMessage, JsonPayload>(dto.id, dto.type, jsonPayload, rawMessage);
            }
            catch (Exception e)
            {
                throw new MessageConvertException(e.Message, e);
            }
        }

        public object GetMessageObject(ParsedRawMessage<TRawMessage, JsonPayload> parsedRawMessage, Type payloadType,
            Type messageOfPayloadType)
        {
            // The payload is deserialized before any slot is written, so if this throws, the array
            // keeps its earlier values.
            object payload = GetPayloadObject(parsedRawMessage, payloadType);
            _messageConstructorArgsCachedArray[0] = parsedRawMessage.MessageId;
            _messageConstructorArgsCachedArray[1] = parsedRawMessage.MessageType;
            _messageConstructorArgsCachedArray[2] = payload;
            // messageOfPayloadType needs a constructor taking (id, type, payload) in that order.
            // Errors raised by Activator are not wrapped in MessageConvertException.
            return Activator.CreateInstance(messageOfPayloadType, _messageConstructorArgsCachedArray);
        }

        public object GetPayloadObject(ParsedRawMessage<TRawMessage, JsonPayload> parsedRawMessage, Type payloadType)
        {
            try
            {
                // Any error, including a token that does not fit payloadType, comes out as
                // MessageConvertException.
                return parsedRawMessage.RawPayload.Token.ToObject(payloadType);
            }
            catch (Exception e)
            {
                throw new MessageConvertException(e.Message, e);
            }
        }

        public TPayload GetPayload<TPayload>(ParsedRawMessage<TRawMessage, JsonPayload> parsedRawMessage)
        {
            try
            {
                return parsedRawMessage.RawPayload.Token.ToObject<TPayload>();
            }
            catch (Exception e)
            {
                throw new MessageConvertException(e.Message, e);
            }
        }

        #endregion
    }
}
