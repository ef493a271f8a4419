namespace Slots.Common.Authentication.Flow
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IGoogleAuthContext
    {
        /// <summary>
        /// Starts an "enter google ID" login flow asynchronously. The user normally enters their Google ID or associated phone number
        /// and then provides their password to Google and your game via the resulting OS provided dialog.
        /// </summary>
        Task<GoogleUserInfo> AuthenticateAsync(CancellationToken cancellationToken);
    }
}
