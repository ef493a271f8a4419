/*
 * Creates a new tutorial page control on every request and gives it the picture at that index from
 * the list set by SetPages. An index outside the list leaves the page without a picture.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Models;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.XBlast
{
    // Makes the XBlast tutorial's pages from the tutorial's downloaded pictures, one page a picture.
    public class XBlastTutorialPageFactory : ITutorialPageFactoryAsync
    {
        private readonly IUiControlFactory _uiControlFactory;
        private List<WebImageNode> _pages = new List<WebImageNode>();

        public XBlastTutorialPageFactory(IUiControlFactory uiControlFactory)
        {
            _uiControlFactory = uiControlFactory;
        }

        public void SetPages(List<WebImageNode> pages)
        {
            _pages = pages;
        }

        public async Task<T> GetPageAsync<T>(int index) where T : UiControl
        {
            // The page is always an XBlastTutorialPage. If T is not a type it can be cast to, the
            // as cast returns null.
            var page = await _uiControlFactory.CreateAndInitializeAsync<XBlastTutorialPage>();
            if (index >= 0 && index < _pages.Count)
            {
                // SetImage moves the node, so asking twice for the same index takes the picture
                // away from the earlier page.
                page.SetImage(_pages[index]);
            }

            return (object)page as T;
        }
    }
}
