using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory
{
    /// <summary>
    /// Provides access to the <see cref="Slot310TileMapResetController"/>.
    /// </summary>
    public interface ISlot310TileMapResetController
    {
        Task ResetFlowAsync(CancellationToken token);

        Task ResetAsync(CancellationToken token);
    }
}
