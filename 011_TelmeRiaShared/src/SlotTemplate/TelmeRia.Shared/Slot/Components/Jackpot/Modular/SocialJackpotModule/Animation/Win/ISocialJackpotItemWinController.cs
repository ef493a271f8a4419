/*
 * Declares three async win playbacks, for the current user, for another user without a name and
 * for another named user, each cancellable by token.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Win
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface ISocialJackpotItemWinController
    {
        Task CurrentUserWinAsync(CancellationToken token);

        Task AnotherUserWinWithoutNameAsync(CancellationToken token);

        Task AnotherUserWinAsync(string userName, CancellationToken token);
    }
}
