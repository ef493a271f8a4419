/*
 * Creates tutorial pages asynchronously through the UI control factory, using the page index as
 * the control key.
 */
using System.Threading.Tasks;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public class TutorialPageFactory : ITutorialPageFactoryAsync
    {
        protected readonly IUiControlFactory UiControlFactory;

        public TutorialPageFactory(IUiControlFactory uiControlFactory)
        {
            UiControlFactory = uiControlFactory;
        }

        public virtual Task<T> GetPageAsync<T>(int index) where T : UiControl
        {
            // The index is passed as its decimal text, so page 2 is requested as "2". Subclasses
            // can override this to change the lookup.
            return UiControlFactory.CreateAndInitializeAsync<T>(index.ToString() );
        }
    }
}
