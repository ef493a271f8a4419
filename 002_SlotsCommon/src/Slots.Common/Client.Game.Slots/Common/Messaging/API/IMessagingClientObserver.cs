/*
 * Defines the callbacks a messaging client reports to. They cover receive-side envelope and DTO
 * deserialization failures, subscription handler errors, subscriptions left on dispose, and
 * connection lifecycle events from connecting through reconnecting, heartbeat loss and
 * disconnecting. They also cover message delivery by id and every state transition. Every method
 * returns void, so an implementation can only observe these events and hand nothing back to the
 * client through them.
 */
using System;
using System.Collections.Generic;
using Nucleus.Serialization;
namespace Messaging
{
    public interface IMessagingClientObserver
    {
        /// <summary>
        /// Carries only the raw payload and the exception, with no message type or DTO type, unlike
        /// DeserializationOnReceiveFailed.
        /// </summary>
        void MessageEnvelopeDeserializationOnReceiveFailed(string payload, DtoFormatterException e);
        void InvalidMessageEnvelopeDataReceived(string type, object payload);
        void DeserializationOnReceiveFailed(string type, Type dtoType, string payload, DtoFormatterException e);
        void SubscriptionHandlerFailed(Exception e);
        /// <summary>
        /// Receives the subscriptions still registered at dispose as a read-only list.
        /// </summary>
        void UnsubscribedSubscriptionsOnDispose(IReadOnlyList<IMessagingSubscription> unsubscribedSubscriptions);
        void ConnectFailed(Exception e);
        void Connected(string destination);
        void ConnectionInterrupted();
        void Reconnecting();
        void Reconnected();
        void ReconnectFailed(Exception e);
        void ErrorOccurred(Exception e);
        void GracefullyDisconnected();
        void HeartbeatLost();
        void HeartbeatRestored();
        void Disconnected();
        void Delivered(string messageId);
        /// <summary>
        /// Receives both the previous and the new MessagingClientState, so an observer can react to
        /// a specific transition rather than only the resulting state.
        /// </summary>
        void StateChanged(MessagingClientState prevState, MessagingClientState state);
    }
}
