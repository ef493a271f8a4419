namespace Slots.Common.Authentication.Flow
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IAppleAuthContext
    {
        /// <summary>
        /// Starts an "enter apple ID" login flow asynchronously. The user normally enters their Apple ID or associated phone number
        /// and then provides their password to Apple and your game via the resulting OS provided dialog.
        /// </summary>
        Task<AppleUserInfo> AuthenticateAsync(CancellationToken cancellationToken);
        Task<bool> IsAuthenticated(CancellationToken token);
        void MigrateUserInfoStorageRecords();
    }
}
