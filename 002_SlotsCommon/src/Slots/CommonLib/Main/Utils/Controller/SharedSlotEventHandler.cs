/*
 * Callback type taking a single JSON string; used by IShareableNativeSdk subscriptions.
 */
namespace Slots.Common
{
    public delegate void SharedSlotEventHandler(string jsonString);
}
