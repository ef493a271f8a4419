/*
 * Makes a new palace tutorial page on every request and switches it either to its numbered state
 * or, for the one rooftop index, to the rooftop state. InitializeRooftop has to run before pages
 * are requested, or no page becomes the rooftop page.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Tutorial
{
    // Makes the palace tutorial's pages; when the rooftop is open, the last page is the rooftop's.
    public class PalaceTutorialPageFactory : ITutorialPageFactoryAsync
    {
        private readonly IUiControlFactory _uiControlFactory;
        private int _rooftopPageIndex = -1;

        public PalaceTutorialPageFactory(IUiControlFactory uiControlFactory)
        {
            _uiControlFactory = uiControlFactory;
        }

        public void InitializeRooftop(int pagesCount, bool isRooftopAvailable)
        {
            // With pagesCount 4 and the rooftop open, index 3 is the rooftop page; -1 matches no
            // index.
            _rooftopPageIndex = isRooftopAvailable ? pagesCount - 1 : -1;
        }

        public async Task<T> GetPageAsync<T>(int index) where T : UiControl
        {
            var page = await _uiControlFactory.CreateAndInitializeAsync<PalaceTutorialPage>();
            page.SwitchPage(index, index == _rooftopPageIndex);
            // The cast goes through object, so a T that is neither PalaceTutorialPage nor one of
            // its bases gives null.
            return (object)page as T;
        }
    }
}
