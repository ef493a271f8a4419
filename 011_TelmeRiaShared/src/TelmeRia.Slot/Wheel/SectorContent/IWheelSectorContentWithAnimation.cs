/*
 * Sector content that can also play its win trigger as an awaitable task.
 */
using System.Threading.Tasks;

namespace TelmeRia.Slot.Wheel.SectorContent;

public interface IWheelSectorContentWithAnimation : IWheelSectorContent
{
    Task TriggerWinAsync();
}
