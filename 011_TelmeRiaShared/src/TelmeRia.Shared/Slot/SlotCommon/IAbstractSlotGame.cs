/*
 * Declares the two steps a slot game exposes: a synchronous Initialize, and an asynchronous load
 * that takes a cancellation token.
 */
namespace TelmeRia.Slot.SlotCommon;

using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Scene;

using Microsoft.Win32;

using Monosyne.Components;
using Monosyne.Logging;
using Monosyne.Tools;

using Newtonsoft.Json.Serialization;

using Slots.Common.Machines;
using Slots.Common.Machines.Resources;

using System.Threading;
using System.Threading.Tasks;
using Slots.Common.SlotUi;

public interface IAbstractSlotGame
{
    void Initialize();

    Task LoadAsync(CancellationToken cancellationToken);
}
