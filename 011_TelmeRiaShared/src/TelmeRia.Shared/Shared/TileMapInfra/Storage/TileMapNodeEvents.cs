/*
 * Groups tile map node event types; Built is an empty class that signals by type alone.
 */
namespace TelmeRia.Shared.TileMapInfra.Storage
{
    public class TileMapNodeEvents
    {
        public class Built
        {
            
        }
    }
}
