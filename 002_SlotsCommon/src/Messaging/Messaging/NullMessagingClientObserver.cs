/*
 * No-op IMessagingClientObserver that MessagingClientFactory uses when no observer is given, so
 * MessagingClient can call its observer without null checks. Every method ignores its arguments.
 * As a result, connect failures, handler exceptions, deserialization errors, state changes and
 * subscriptions left at dispose go unreported unless a real observer is supplied.
 */
using System;
using System.Collections.Generic;
using Nucleus.Serialization;

namespace Messaging
{
    public class NullMessagingClientObserver : IMessagingClientObserver
    {
        public void MessageEnvelopeDeserializationOnReceiveFailed(string payload, DtoFormatterException e)
        {
        }

        public void InvalidMessageEnvelopeDataReceived(string type, object payload)
        {
        }

        public void DeserializationOnReceiveFailed(string type, Type dtoType, string payload, DtoFormatterException e)
        {
        }

        public void SubscriptionHandlerFailed(Exception e)
        {
        }

        public void UnsubscribedSubscriptionsOnDispose(IReadOnlyList<IMessagingSubscription> unsubscribedSubscriptions)
        {
        }

        public void ConnectFailed(Exception e)
        {
        }

        /// <summary>
        /// Receives the destination that MessagingClient forwards from the inner client's Connected
        /// event.
        /// </summary>
        public void Connected(string gameId)
        {
        }

        public void ConnectionInterrupted()
        {
        }

        public void Reconnecting()
        {
        }

        public void Reconnected()
        {
        }

        public void ReconnectFailed(Exception e)
        {
        }

        public void ErrorOccurred(Exception e)
        {
        }

        public void GracefullyDisconnected()
        {
        }

        public void HeartbeatLost()
        {
        }

        public void HeartbeatRestored()
        {
        }

        public void Disconnected()
        {
        }

        public void Delivered(string messageId)
        {
        }

        public void StateChanged(MessagingClientState prevState, MessagingClientState state)
        {
        }
    }
}
