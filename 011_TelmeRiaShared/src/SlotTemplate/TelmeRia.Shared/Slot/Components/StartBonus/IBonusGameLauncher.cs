/*
 * Starts a bonus game through one async call.
 */
namespace TelmeRia.Shared.Slot.Components.StartBonus
{
    using System.Threading.Tasks;

    public interface IBonusGameLauncher
    {
        Task StartBonusAsync();
    }
}
