using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Ext
{
    /// <summary>
    /// What the slots do with a tile map node: centre the map on a cell, place and walk its characters.
    /// </summary>
    public static class TileMapNodeExt
    {
        /// <summary>Moves the map node so that the cell lies at the node's parent's origin.</summary>
        public static void SetMapPosition(TileMapNode mapNode, TileIndex position)
        {
            var tilePosition = mapNode.Map.GetTilePosition(ref position);
            mapNode.TransformModel.Position = new Vector2D(-tilePosition.X, -tilePosition.Y);
        }

        /// <summary>Puts the character on the cell at once.</summary>
        public static void SetCharacterPosition(this TileMapNode mapNode, Character character, TileIndex position)
        {
            mapNode.SetCharacterPosition(character, ref position);
        }

        /// <summary>The action that walks the character to the cell while the map stays where it is.</summary>
        public static AbstractAction GetMoveCharacterInPlaceAction(this TileMapNode mapNode, Character character, TileIndex target)
        {
            return mapNode.GetMoveCharacterAction(character, target);
        }

        /// <summary>Walks the character to the cell on the map node's frame pulse.</summary>
        public static Task MoveCharacterInPlaceAsync(this TileMapNode mapNode, Character character, TileIndex target)
        {
            return mapNode.StartActionAsync(mapNode.GetMoveCharacterInPlaceAction(character, target));
        }
    }
}
