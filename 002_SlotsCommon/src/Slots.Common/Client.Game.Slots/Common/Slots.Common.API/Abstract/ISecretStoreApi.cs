/*
 * Declares asynchronous calls to read the secret store user state and to remove a notification by
 * its integer id.
 */
using Slots.Common.API.Model.SecretStore;
using System.Threading.Tasks;
namespace Slots.Common.API.Abstract
{
    public interface ISecretStoreApi
    {
        Task<SecretStoreUserStateResponse> GetUserStateInfoAsync();
        Task<SecretStoreNotificationDeleteResponse> RemoveNotification(int notificationId);
    }
}
