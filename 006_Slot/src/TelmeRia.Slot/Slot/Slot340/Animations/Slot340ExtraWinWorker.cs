using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.Controllers;
using TelmeRia.Shared.Popups.ExtraWin.Worker;

namespace TelmeRia.Slot.Slot.Slot340.Animations
{
    /// <summary>
    /// The extra win (big, mega, super win...) of the current spin shown after the wilds, as Slot340's modules (and 366's,
    /// 376's) order it: the common extra win worker.
    /// </summary>
    public class Slot340ExtraWinWorker : ExtraWinWorker
    {
        public Slot340ExtraWinWorker(IExtraWinController extraWinController, IResponseProvider<SpinResponse> responseProvider)
            : base(extraWinController, responseProvider)
        {
        }
    }
}
