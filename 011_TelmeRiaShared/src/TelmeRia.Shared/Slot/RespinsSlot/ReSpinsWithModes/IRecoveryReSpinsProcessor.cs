using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes
{
    /// <summary>
    /// The step that brings the respins of its type back when the game is reopened during them (ReSpinsType names the respins mode).
    /// </summary>
    public interface IRecoveryReSpinsProcessor : IReSpinsModeProcessor
    {
    }
}
