using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>Respins begin: the respins reels appear (slot 278's mode switcher has switched the engines).</summary>
    public class Slot278ReSpinsStartWorker : IWorker
    {
        private readonly Slot278RespinReelsController _reels;

        public Slot278ReSpinsStartWorker(Slot278RespinReelsController reels)
        {
            _reels = reels;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _reels.ShowAsync(token);
        }
    }
}
