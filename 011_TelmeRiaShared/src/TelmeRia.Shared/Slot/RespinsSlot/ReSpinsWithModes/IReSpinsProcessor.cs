using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes
{
    /// <summary>
    /// The step that runs after each respin of its type (ReSpinsType names the respins mode).
    /// </summary>
    public interface IReSpinsProcessor : IReSpinsModeProcessor
    {
    }
}
