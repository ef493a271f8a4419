/*
 * Holds the summary pages of a chest popup in a public list, returns them by index with a type
 * cast, and disposes them.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Slots.Common.Scene;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    public class CollectibleChestPageFactory : ITutorialPageFactory, IDisposable
    {
        public readonly IList<IScrollItem> SummaryPages = new List<IScrollItem>();

        public T GetPage<T>(int index) where T : ScrollItemUiControl
        {
            // Returns null when the page at that index is not a T; an index outside the list
            // throws.
            return SummaryPages[index] as T;
        }

        public void Dispose()
        {
            // Disposes each page but leaves them in the list.
            SummaryPages.ForEach(s =>
            {
                s.Dispose();
            });
        }
    }
}
