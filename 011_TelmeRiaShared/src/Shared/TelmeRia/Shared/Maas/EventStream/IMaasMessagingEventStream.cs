/*
 * Reports a messaging fallback, success or failure, each named by a service string.
 */
namespace TelmeRia.Shared.Maas.EventStream
{
    public interface IMaasMessagingEventStream
    {
        void MessagingFallBack(string service);
        void MessagingSuccessfully(string service);
        void MessagingFailed(string service);
    }
}
