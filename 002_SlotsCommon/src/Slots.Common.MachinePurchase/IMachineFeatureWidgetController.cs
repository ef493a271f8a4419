using System;

namespace Slots.Common.MachinePurchase
{
    /// <summary>
    /// The controller of a machine features benefit widget that a factory made on a canvas (a personal offer option
    /// shows one): disposing it takes the widget away.
    /// </summary>
    public interface IMachineFeatureWidgetController : IDisposable
    {
    }
}
