using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes
{
    /// <summary>
    /// The step that runs when the respins of its type are won again (ReSpinsType names the respins mode).
    /// </summary>
    public interface IRetriggerReSpinsProcessor : IReSpinsModeProcessor
    {
    }
}
