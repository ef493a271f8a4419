/*
 * Builds an IconsValueController and runs its Initialize before returning it, so callers get a
 * controller whose text-node map is already ready for updates.
 */
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot218.IconsPriceProvider
{
    public class IconsValueControllerFactory : IIconsValueControllerFactory
    {
        public IIconsValueController Create(IIconModel iconModel, IEnumerable<int> iconIds, string textId)
        {
            var controller = new IconsValueController(iconModel, iconIds, textId);
            controller.Initialize();
            return controller;
        }
    }
}
