using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Screen;

namespace TelmeRia.Shared.TileMapInfra.ItemFactory
{
    /// <summary>How the tile map item factories put their controls on the map.</summary>
    public static class TileMapItemFactoryExt
    {
        /// <summary>
        /// Creates the control (of the data tag's scene; the tag is its id too) and puts it on the cell, drawn at the
        /// draw order given.
        /// </summary>
        public static async Task<T> CreateAndSetupAsync<T>(this TileMap tileMap, IUiControlFactory uiControlFactory,
            TileIndex position, string dataTag, int drawOrder, CancellationToken token) where T : UiControl
        {
            var control = await uiControlFactory.CreateAndInitializeAsync<T>(token, dataTag);
            token.ThrowIfCancellationRequested();
            control.Id = dataTag;
            control.DrawOrder = drawOrder;
            tileMap.SetTileData(ref position, control);
            return control;
        }
    }
}
