/*
 * Declares parameterless increase and decrease calls for a jackpot item.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.ChangeValue
{
    public interface ISocialJackpotItemChangeValueController
    {
        void Increase();

        void Decrease();
    }
}
