/*
 * Builds tutorial pages on request. GetPageAsync creates and initializes a control through the
 * collectibles control factory, then calls the configured image loader to fill that page's
 * background. Index 0 always yields the reward page with Reward applied, and every other index
 * yields the requested page type. Reward and LoadPageImageFunction must be set before pages are
 * requested; the tutorial popup sets both in InitializeTutorialData.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using CollectiblesCommon;
    using Monosyne.Scene.V3;
    using Popups;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    /// <summary>
    /// Bingo Board tutorial page factory implementaion
    /// </summary>
    public class GenericAlbumBingoBoardTutorialPageFactory : ITutorialPageFactoryAsync
    {
        /// <summary>
        /// Creates and initializes each page control; it is supplied once, through the constructor.
        /// </summary>
        private readonly ICollectiblesControlFactory _collectiblesControlFactory;

        /// <summary>
        /// Reward amount to show on the first page
        /// </summary>
        public long Reward { get; set; }

        /// <summary>
        /// Load page image function
        /// </summary>
        public Func<int, ContainerNode, CancellationToken, Task> LoadPageImageFunction { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="collectiblesControlFactory">collectiblesControlFactory</param>
        public GenericAlbumBingoBoardTutorialPageFactory(ICollectiblesControlFactory collectiblesControlFactory)
        {
            _collectiblesControlFactory = collectiblesControlFactory;
        }

        /// <inheritdoc />
        public async Task<T> GetPageAsync<T>(int index)
            where T : UiControl
        {
            switch (index) {
                case 0: {
                    var rewardPageItem = await _collectiblesControlFactory.CreateAndInitializeAsync<GenericAlbumBingoBoardTutorialRewardPageItem>();
                    // The default cancellation token means this load cannot be cancelled through
                    // the token; if LoadPageImageFunction has not been set, this call throws.
                    await LoadPageImageFunction(index, rewardPageItem.PageBackground, default);
                    // Reward is read at the moment the page is built, so later changes do not
                    // reach a page that already exists.
                    rewardPageItem.SetReward(Reward);
                    // The reward page type is built no matter what T is; if it is not a T, the as
                    // cast returns null.
                    return rewardPageItem as T;
                }

                default: {
                    // The created T is cast to the tutorial page interface to reach
                    // PageBackground; a T that does not implement that interface throws
                    // InvalidCastException here.
                    var pageItem = (IGenericAlbumBingoBoardTutorialPage)await _collectiblesControlFactory.CreateAndInitializeAsync<T>();
                    await LoadPageImageFunction(index, pageItem.PageBackground, default);
                    return pageItem as T;
                }
            }
        }
    }
}
