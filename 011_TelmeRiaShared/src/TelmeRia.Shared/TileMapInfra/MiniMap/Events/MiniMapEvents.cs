/*
 * Marker messages, with no data, for the mini map button and its popups.
 */
namespace TelmeRia.Shared.TileMapInfra.MiniMap.Events
{
    public class MiniMapEvents
    {
        public class MiniMapButtonPressed { }
        public class PopupIsOpened { }
        public class PopupIsClosed { }
        public class ResetPopupIsOpened { }
    }
}
