/*
 * Slot 400's scat icon processor for the free spin panels, with no logic of its own. It passes
 * each dependency unchanged to slot 336's processor, so processing, recovery and completion all
 * follow slot 336.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Controller;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.UI;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Processor;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot400.Features.FreeSpins
{
    /// <summary>
    /// Slot 400's scat icons in the free spins (blue, green and red panels), processed, recovered and completed as on slot 336.
    /// </summary>
    public class Slot400ScatIconsProcessor : Slot336ScatIconsProcessor
    {
        /// <summary>
        /// The controllers come as an IEnumerable, so the container supplies every registered scat
        /// icon controller, and the base receives them all in that form.
        /// </summary>
        public Slot400ScatIconsProcessor(
            ISlot336ScatDataProvider dataProvider,
            Slot336ScatIconAnimController iconAnimController,
            IEnumerable<ISlot336ScatIconController> controllers,
            Slot336ScatBlocksPanelHolder panelHolder,
            IFooterWinAmountController footerWinAmountController,
            IResponseProvider<Slot336MaasSpinModel> responseProvider)
            : base(dataProvider, iconAnimController, controllers, panelHolder, footerWinAmountController, responseProvider)
        {
        }
    }
}
