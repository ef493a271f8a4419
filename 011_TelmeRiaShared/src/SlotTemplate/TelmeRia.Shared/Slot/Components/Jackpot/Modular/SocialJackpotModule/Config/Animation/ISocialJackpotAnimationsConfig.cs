/*
 * Supplies seven animation state id strings: three for kinds of win, two for raising or lowering
 * the amount, and two for turning anticipation on and off.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Animation
{
    public interface ISocialJackpotAnimationsConfig
    {
        string MyWinAnimationStateId { get; }

        string AnotherUserWinAnimationStateId { get; }

        string AnotherUserNoNameWinAnimationStateId { get; }

        string IncreaseJackpotAmountStateId { get; }

        string DecreaseJackpotAmountStateId { get; }

        string EnableAnticipationStateId { get; }

        string DisableAnticipationStateId { get; }
    }
}
