/*
 * Showroom navigation and loading control. On top of rewind-one and rewind-all navigation, it
 * gives the selected tab, next and previous steps, and adds or removes a loading container.
 */
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom
{
    public interface INavigationAndLoadingControl : IRewindOneNavigationControl, IRewindAllNavigationControl
    {
        string SelectedChallengeTab { get; }

        void ClickNext();

        void ClickPrevious();

        void AddLoadingIndicator(ILoadingChallengeContainer loadingContainer);

        void RemoveLoadingIndicator();
    }
}
