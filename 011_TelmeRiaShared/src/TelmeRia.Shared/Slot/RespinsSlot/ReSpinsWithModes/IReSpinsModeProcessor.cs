using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes
{
    /// <summary>
    /// A respins step of one respins mode (ReSpinsType names the mode): what the respins steps of each kind share.
    /// </summary>
    public interface IReSpinsModeProcessor
    {
        string ReSpinsType { get; }

        Task ProcessAsync(CancellationToken token);
    }
}
