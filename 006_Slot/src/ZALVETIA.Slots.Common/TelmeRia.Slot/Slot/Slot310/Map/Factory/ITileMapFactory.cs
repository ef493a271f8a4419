/*
 * Builds a scene TileMapNode from a TileMapModel asynchronously; the token lets callers cancel the
 * build.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory
{
    public interface ITileMapFactory
    {
        Task<TileMapNode> CreateAsync(TileMapModel model, CancellationToken token);
    }
}
