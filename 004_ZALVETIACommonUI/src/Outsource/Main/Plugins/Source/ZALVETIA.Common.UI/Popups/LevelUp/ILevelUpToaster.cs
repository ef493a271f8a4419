/*
 * Toaster for a level-up, exposing its UI control and an awaitable, cancellable show.
 */
using Slots.Common.Screen;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Popups.LevelUp
{
    public interface ILevelUpToaster
    {
        UiControl ToasterControl { get; }

        Task ShowAsync(System.Threading.CancellationToken token);
    }
}
