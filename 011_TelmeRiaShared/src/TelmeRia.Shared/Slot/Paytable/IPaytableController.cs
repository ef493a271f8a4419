/*
 * Shows the paytable popup as a task; the cancellation token lets a caller abandon the wait.
 */
namespace TelmeRia.Slot.Paytable;


using System.Threading.Tasks;

using Monosyne.Actions.Interval;
using Monosyne.Tools;
using Monosyne.Logging;

using TelmeRia.Slot.SlotCommon;

using Slots.Common.Machines.Resources;
using System.Threading;

internal interface IPaytableController
{
    Task ShowPopupAsync(CancellationToken cancellationToken);
}
