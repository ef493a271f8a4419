/*
 * Builds quest center tutorial pages on request. Each page is a new UI control, and its
 * placeholder node gets an image downloaded from a URL chosen by page index. SetPageUrls supplies
 * the index-to-URL map and must be called before GetPageAsync. Lookup and download problems are
 * logged rather than thrown, so a page is returned even when its image is missing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Content;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.Tutorial
{
    [SceneResource("QuestCenter/Tutorial/page.object")]
    [NotUniquePerMoment(5)]
    public class QuestCenterTutorialPage : UiControl
    {
        #region Protected Fields

        protected ControlNode _placeholderPage;

        #endregion

        #region Public Properties

        public ControlNode PlaceholderPage => _placeholderPage;

        #endregion

        public QuestCenterTutorialPage(AbstractNode rootNode)
            : base(rootNode)
        { }

        protected override void InitializeComponents()
        {
            this._placeholderPage = _sceneObject.FindById<ControlNode>("placeholderPage");
            base.InitializeComponents();
        }
    }

    public class QuestCenterTutorialPageFactory : ITutorialPageFactoryAsync, IDisposable
    {
        #region Private Static Fields

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(QuestCenterTutorialPageFactory));

        #endregion

        #region Private Fields

        private readonly IUiControlFactory _uiControlFactory;
        private readonly Images.ILoadImageHelperV2 _imageHelper;

        /// <summary>
        /// Keys are page indices written as decimal strings, e.g. page 2 is looked up under "2".
        /// </summary>
        private IDictionary<string, string> _pageUrls;

        #endregion

        public QuestCenterTutorialPageFactory(IUiControlFactory uiControlFactory, Images.ILoadImageHelperV2 imageHelper)
        {
            _uiControlFactory = uiControlFactory;
            _imageHelper = imageHelper;
        }

        public void SetPageUrls(IDictionary<string, string> pageUrls)
        {
            _pageUrls = pageUrls;
        }

        public async Task<T> GetPageAsync<T>(int pageIndex) where T : UiControl
        {
            // Page creation sits outside the try, so a failure here reaches the caller instead of
            // being logged.
            QuestCenterTutorialPage pageUi = await _uiControlFactory.CreateAndInitializeAsync<QuestCenterTutorialPage>();

            try
            {
                // A missing key or an empty URL logs an error and leaves the placeholder without
                // an image; if SetPageUrls was never called, TryGetValue throws and the catch logs
                // it as a download failure.
                if (_pageUrls.TryGetValue(pageIndex.ToString(), out string placeholderImageUrl) && !placeholderImageUrl.IsNullOrEmpty())
                {
                    // The load runs without cancellation until the helper finishes or throws.
                    await _imageHelper.LoadImageAsync(pageUi.PlaceholderPage, placeholderImageUrl, CancellationToken.None);
                }
                else
                {
                    Log.Error($"Unknown page index: {pageIndex}");
                }
            }
            catch (Exception e)
            {
                Log.Error($"Failed to download tutorial image for index: {pageIndex}", e);
            }

            // The as cast yields null when T is neither QuestCenterTutorialPage nor one of its
            // base types.
            return pageUi as T;
        }

        /// <summary>
        /// Disposes the image helper that was passed to the constructor, so it must not be used
        /// after the factory is disposed.
        /// </summary>
        public void Dispose()
        {
            _imageHelper.Dispose();
        }
    }
}
