/*
 * Declares the single entry point for playing the frame win state: an asynchronous call that takes
 * a cancellation token and returns a Task for the caller to await.
 */
using TelmeRia.Slot.Controller;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Controller.Processor;
using TelmeRia.Slot.Slot.Slot369.Ui;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Icons.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Icon;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Ui;
using TelmeRia.Core;
using Monosyne.Scene.Common.Animation;
using Monosyne;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Missions.Iso;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WetLand.Scene;
using System.Threading;
using Slots.Common.Helpers;
using Slots.Common;
using Slots.Common.Scene.Node;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Icons;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Controller {
    public interface ISlot369FrameWinController {
        Task WinStateAsync(CancellationToken token);
    }
}
