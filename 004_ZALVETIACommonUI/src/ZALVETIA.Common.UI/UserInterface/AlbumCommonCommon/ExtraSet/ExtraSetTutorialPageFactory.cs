/*
 * Builds extra set tutorial pages on demand. Each request creates and initializes a page item
 * through the controls factory, then awaits the image loader set by SetImageLoader to fill that
 * page's placeholder.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon;
using ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ExtraSet
{
    public class ExtraSetTutorialPageFactory : ITutorialPageFactoryAsync
    {
        private readonly ICollectiblesControlFactory _collectiblesControlFactory;
        /// <summary>
        /// Null until SetImageLoader is called, so GetPageAsync throws before then.
        /// </summary>
        private Func<int, ContainerNode, CancellationToken, Task> _loadPageImageFunction;

        public ExtraSetTutorialPageFactory(ICollectiblesControlFactory collectiblesControlFactory)
        {
            _collectiblesControlFactory = collectiblesControlFactory;
        }

        public async Task<T> GetPageAsync<T>(int index) where T : UiControl
        {
            ExtraSetTutorialPageItem pageItem = 
                await _collectiblesControlFactory.CreateAndInitializeAsync<ExtraSetTutorialPageItem>();
            // Passes the default token, so the image load cannot be cancelled from here.
            await _loadPageImageFunction(index, pageItem.PlaceholderPage, default);
            // Returns null when T is not a type the page item can be cast to.
            return pageItem as T;
        }

        public void SetImageLoader(Func<int, ContainerNode, CancellationToken, Task> loadPageImageFunction)
        {
            _loadPageImageFunction = loadPageImageFunction;
        }
    }
}
