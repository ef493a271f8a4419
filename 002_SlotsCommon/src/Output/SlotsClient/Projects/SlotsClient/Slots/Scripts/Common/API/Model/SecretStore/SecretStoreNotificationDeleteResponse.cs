/*
 * Empty type: a response with no fields to read.
 */
namespace Slots.Common.API.Model.SecretStore
{
    public class SecretStoreNotificationDeleteResponse
    {
    }
}
