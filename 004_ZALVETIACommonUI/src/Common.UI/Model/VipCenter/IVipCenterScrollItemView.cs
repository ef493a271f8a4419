/*
 * Scroll item view that raises a parameterless Disposing event.
 */
using System;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public interface IVipCenterScrollItemView
    {
        event Action Disposing;
    }
}
