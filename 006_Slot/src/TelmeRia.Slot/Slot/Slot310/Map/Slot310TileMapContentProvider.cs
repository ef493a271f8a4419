using System.Linq;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Screen;
using TelmeRia.Shared.TileMapInfra.Storage;

namespace TelmeRia.Slot.Slot.Slot310.Map
{
    /// <summary>
    /// What is on the slot 310 map now (the map node the storage keeps): its characters and their views, the tiles'
    /// views and the prizes lying on them.
    /// </summary>
    public class Slot310TileMapContentProvider
    {
        private readonly ITileMapStorage _tileMapStorage;

        public Slot310TileMapContentProvider(ITileMapStorage tileMapStorage)
        {
            _tileMapStorage = tileMapStorage;
        }

        public TileMapNode TileMapNode => _tileMapStorage.Get();

        public Character GetCharacter(int index)
        {
            return TileMapNode.Characters[index];
        }

        public T GetCharacterView<T>() where T : UiControl
        {
            return GetCharacter(0).View<T>();
        }

        public ContainerNode GetTileView(TileIndex position)
        {
            return TileMapNode.Map.GetData(ref position).View;
        }

        /// <summary>The prize of that id (its data tag) lying on the tile, null when there is none.</summary>
        public T GetPrizeById<T>(TileIndex position, string id) where T : UiControl
        {
            return GetTileView(position).Children.OfType<T>().FirstOrDefault(prize => prize.Id == id);
        }
    }
}
