using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.Enums;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Screen;

namespace TelmeRia.Shared.TileMapInfra.ItemFactory
{
    /// <summary>
    /// Main goal of this interface is create tile map item.
    /// </summary>
    public interface ITileMapItemFactory
    {
        /// <summary>
        /// Property which is used in tile inserting to tile map
        /// </summary>
        TileMapItemType TileMapItemType { get; }
        
        /// <summary>
        /// Main method which is used in tile inserting to tile map
        /// </summary>
        /// <param name="tileMap">Tile map node where tiles will be connected</param>
        /// <param name="tileMapConfiguration">Configuration for tile map node and tiles</param>
        /// <param name="token">Cancellation token for async job</param>
        /// <typeparam name="T">This generic type used for create tile without subclasses.
        /// You must set UiControl class Type for your custom tile</typeparam>
        Task CreateAsync<T>(TileMap tileMap, 
            TileMapConfiguration tileMapConfiguration,
            CancellationToken token) where T : UiControl;
    }
}
