namespace TelmeRia.Slot.Paytable;

using TelmeRia.Core.ViewModel;

using System.Threading.Tasks;

using Monosyne.Actions.Interval;
using Monosyne.Tools;
using Monosyne.Logging;

using TelmeRia.Slot.SlotCommon;

using Slots.Common.Boot;
using Slots.Common.Device;
using Slots.Common.Machines.Resources;
using Slots.Common.Machines.Miscellaneous;
using Slots.Common.PopupViewer;
using Slots.Common.Sound.SoundController;
using System.Threading;
using Machines.Slot.Feature;

internal interface IPaytableController
{
    Task ShowPopupAsync(CancellationToken cancellationToken);
}
