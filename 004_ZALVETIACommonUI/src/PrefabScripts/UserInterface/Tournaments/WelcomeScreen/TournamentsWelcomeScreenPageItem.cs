/*
 * Abstract base for the welcome-screen tutorial pages, giving each page a root scene node and
 * awaitable show and hide animations.
 */
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments.WelcomeScreen
{
    public abstract class TournamentsWelcomeScreenPageItem : UiControl
    {
        public abstract Task ShowAnimationAsync();

        public abstract Task HideAnimationAsync();

        public TournamentsWelcomeScreenPageItem(ContainerNode node) : base(node)
        {
        }
    }
}
