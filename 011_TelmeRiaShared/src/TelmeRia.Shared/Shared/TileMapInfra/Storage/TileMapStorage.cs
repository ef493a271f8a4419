/*
 * Holds at most one tile map node for sharing, and IsExist reports whether one is set. Set
 * replaces the reference without disposing the previous node, and Dispose disposes only the node
 * held at that moment.
 */
using System;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Storage
{
    public class TileMapStorage : ITileMapStorage, IDisposable
    {
        private TileMapNode _mapNode;

        public bool IsExist => _mapNode != null;

        public void Set(TileMapNode mapNode)
        {
            _mapNode = mapNode;
        }

        public TileMapNode Get()
        {
            return _mapNode;
        }

        public void Dispose()
        {
            _mapNode?.Dispose();
        }
    }
}
