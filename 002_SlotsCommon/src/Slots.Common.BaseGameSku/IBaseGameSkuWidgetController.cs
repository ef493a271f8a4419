using System;

namespace Slots.Common.BaseGameSku
{
    /// <summary>
    /// The controller of a base game sku benefit widget that a factory made on a canvas (a personal offer option
    /// shows one): disposing it takes the widget away.
    /// </summary>
    public interface IBaseGameSkuWidgetController : IDisposable
    {
    }
}
