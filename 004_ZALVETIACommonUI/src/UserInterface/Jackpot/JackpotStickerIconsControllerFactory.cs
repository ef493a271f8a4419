/*
 * Caches a single sticker icons controller built by an injected factory delegate. The first
 * request creates the controller, later requests reuse it, and Reset drops it so the next request
 * builds a new one.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    public class JackpotStickerIconsControllerFactory
    {
        private readonly Func<IJackpotStickerIconsController> _controllerFactory;
        private IJackpotStickerIconsController _jackpotStickerIconsController;

        public JackpotStickerIconsControllerFactory(Func<IJackpotStickerIconsController> controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        public IJackpotStickerIconsController GetJackpotStickerIconsController()
        {
            // A null result from the delegate is not cached, so the delegate runs again on the
            // next call.
            return _jackpotStickerIconsController ?? (_jackpotStickerIconsController = _controllerFactory.Invoke());
        }

        public void Reset()
        {
            _jackpotStickerIconsController = null;
        }
    }
}
