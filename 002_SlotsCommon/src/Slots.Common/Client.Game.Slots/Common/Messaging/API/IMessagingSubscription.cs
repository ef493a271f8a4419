/*
 * Describes a subscription by its message type string and the DTO Type, plus a handler that
 * receives the deserialized object.
 */
using System;
namespace Messaging
{
    public interface IMessagingSubscription
    {
        string Type { get; }
        Type DtoType { get; }
        void Handle(object dto);
    }
}
