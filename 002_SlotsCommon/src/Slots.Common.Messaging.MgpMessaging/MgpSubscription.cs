using System;
using Messaging;

namespace Slots.Common.Messaging.MgpMessaging
{
    /// <summary>
    /// A handler subscribed through <see cref="IMgpMessenger"/> and the messaging client's token for it.
    /// </summary>
    public class MgpSubscription
    {
        public MgpSubscription(Delegate @delegate, Type messageType, Type payloadType, MessagingSubscriptionToken subscriptionToken)
        {
            Delegate = @delegate;
            MessageType = messageType;
            PayloadType = payloadType;
            SubscriptionToken = subscriptionToken;
        }

        public Delegate Delegate { get; }

        public Type MessageType { get; }

        public Type PayloadType { get; }

        public MessagingSubscriptionToken SubscriptionToken { get; }
    }
}
