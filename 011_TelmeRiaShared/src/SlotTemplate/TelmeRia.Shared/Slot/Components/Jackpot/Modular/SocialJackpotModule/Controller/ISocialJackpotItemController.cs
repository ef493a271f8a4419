/*
 * Pairs a NamedJackpot type with two cancellable async win playbacks: one driven by a
 * SocialJackpotWinModel for another user's win, and one by the current user's long win amount.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller
{
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using Slots.Common.API.Model.SocialJackpot.Model;
    using System.Threading;
    using System.Threading.Tasks;

    public interface ISocialJackpotItemController
    {
        NamedJackpot Type { get; }

        Task PlayOtherWinAsync(SocialJackpotWinModel jackpot, CancellationToken token);

        Task PlayCurrentWinAsync(long winAmount, CancellationToken token);
    }
}
