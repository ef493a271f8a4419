/*
 * Pairs a NamedJackpot type with a parameterless Update call.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller
{
    using TelmeRia.Shared.Slot.Components.Jackpot;

    public interface IJackpotItemController
    {
        NamedJackpot JackpotType { get; }

        void Update();
    }
}
