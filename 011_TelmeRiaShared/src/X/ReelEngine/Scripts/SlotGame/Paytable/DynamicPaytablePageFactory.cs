/*
 * Produces paytable pages for a tutorial-style popup. Each page is created from the page-item
 * resource, its placeholder sprite is replaced with the background image at the same index, and
 * its bounds are sized to that image's texture. The factory owns `BackgroundImages` and disposes
 * them all in `Dispose`.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Shared.SlotGame.Paytable
{
    public class DynamicPaytablePageFactory : ITutorialPageFactoryAsync, IDisposable
    {
        private readonly IUiControlFactory _controlFactory;

        public List<SpriteNode> BackgroundImages { get; set; }

        public DynamicPaytablePageFactory(IUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        public async Task<T> GetPageAsync<T>(int index) where T : UiControl
        {
            var page = await _controlFactory.CreateAndInitializeAsync<DynamicPaytablePageItem>(index.ToString());

            // `BackgroundImages` must be assigned and hold more than `index` entries before a page
            // is requested.
            var backgroundImage = BackgroundImages[index];

            page.ControlNodePage.RemoveChild(page.Page);
            page.ControlNodePage.AddChild(backgroundImage);

            var image = backgroundImage.SpriteRenderer.SpriteFrameSheet.Texture as Texture2D;
            // Bounds match the texture's pixel size, so a 1024x768 image gives a rectangle of (0,
            // 0, 1024, 768).
            page.ControlNodePage.BoundingRect = new Monosyne.Rectangle(0, 0, image.Width, image.Height);

            // `as` yields null when `T` is not compatible with `DynamicPaytablePageItem`.
            return page as T;
        }

        public void Dispose()
        {
            // This also disposes images already attached to pages handed out earlier.
            foreach (var backgroundImage in BackgroundImages)
                backgroundImage.Dispose();

            BackgroundImages.Clear();
        }
    }

}
