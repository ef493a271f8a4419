using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes
{
    /// <summary>
    /// The step that begins the respins of its type (ReSpinsType names the respins mode).
    /// </summary>
    public interface IBeginReSpinsProcessor : IReSpinsModeProcessor
    {
    }
}
