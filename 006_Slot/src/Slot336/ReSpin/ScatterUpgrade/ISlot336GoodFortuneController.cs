/*
 * Declares playback of the good fortune animation for a list of re-spin scatter update models,
 * which can be cancelled by token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade;

public interface ISlot336GoodFortuneController
{
    Task PlayGoodFortuneAnimationAsync(IList<Slot336ReSpinScatterUpdateModel> scatModel, CancellationToken token);
}
