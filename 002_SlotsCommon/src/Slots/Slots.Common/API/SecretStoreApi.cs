/*
 * Reads the Secret Store user state from the SecretStore server and deletes a user notification
 * there by id. Both methods create their address on each call, and removal formats the id into the
 * path of a DELETE address.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.SecretStore;
using Slots.Common.Network;

namespace Slots.Common.API;

public class SecretStoreApi : ApiBaseWithSessionCheck, ISecretStoreApi
{
    private readonly string _userStateAddress = "user";
    /// <summary>
    /// Format template: notificationId 42 gives user/notification/42/remove.
    /// </summary>
    private readonly string _userNotificationAddress = "user/notification/{0}/remove";

    public SecretStoreApi(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.SecretStore))
    {
    }

    public Task<SecretStoreUserStateResponse> GetUserStateInfoAsync()
    {
        var address = CreateAddressGet(_userStateAddress);

        return RequestConveyor.MakeRequestAsync<SecretStoreUserStateResponse>(address, () => new(), contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<SecretStoreNotificationDeleteResponse> RemoveNotification(int notificationId)
    {
        var address = CreateAddressDelete(string.Format(_userNotificationAddress, notificationId));

        // The request body stays empty, and the id travels only in the path.
        return RequestConveyor.MakeRequestAsync<SecretStoreNotificationDeleteResponse>(address, () => new(), contentType: ApiFormat.FormUrlEncodedX);
    }
}
