/*
 * Plays a cancellable async win for the current user, given the NamedJackpot that was won and the
 * long win amount.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller.Composite
{
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using System.Threading;
    using System.Threading.Tasks;

    public interface ISocialJackpotPanelController
    {
        Task PlayCurrentWinAsync(NamedJackpot jackpot, long winAmount, CancellationToken token);
    }
}
