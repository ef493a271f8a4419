/*
 * Cash icon component that passes the configured cash icon ids to the shared base component and
 * supplies the controller.
 */
#region

using System.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot354.Configs;

#endregion

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Cash
{
    public class Slot354CashIconComponent : CashIconsComponent<ICashIconsController<CashIconItem>>
    {
        /// <summary>
        /// Duplicate ids are removed before the list reaches the base, so each cash icon id appears
        /// once.
        /// </summary>
        public Slot354CashIconComponent(ICashIconsController<CashIconItem> cashIconsController,
                                        Slot354IconsConfig config) : base(cashIconsController, config.CashIcons.Distinct().ToList())
        {
        }
    }
}
