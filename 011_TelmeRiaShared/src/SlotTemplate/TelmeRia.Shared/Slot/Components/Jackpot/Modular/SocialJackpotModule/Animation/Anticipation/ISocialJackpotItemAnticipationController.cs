/*
 * Pairs a NamedJackpot type with parameterless calls that turn its anticipation on and off.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation
{
    using TelmeRia.Shared.Slot.Components.Jackpot;

    public interface ISocialJackpotItemAnticipationController
    {
        NamedJackpot Type { get; }

        void Enable();

        void Disable();
    }
}
