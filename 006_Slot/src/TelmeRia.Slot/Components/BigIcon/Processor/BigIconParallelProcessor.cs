/*
 * Plays every big icon of the spin at the same time. Each icon goes to every controller whose
 * IconType string equals the icon's Type. An icon with no matching controller is skipped, and one
 * matching two controllers is played by both.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.BigIcon.Calculator;
using TelmeRia.Slot.Components.BigIcon.Controller;

namespace TelmeRia.Slot.Components.BigIcon.Processor
{
    /// <summary>
    /// Plays all the big icons of the spin at once: each icon by the controller of its type.
    /// </summary>
    public class BigIconParallelProcessor : IBigIconProcessor
    {
        private readonly IBigIconCalculator _bigIconCalculator;
        private readonly IEnumerable<IBigIconController> _bigIconControllers;

        public BigIconParallelProcessor(IBigIconCalculator bigIconCalculator, IEnumerable<IBigIconController> bigIconControllers)
        {
            _bigIconCalculator = bigIconCalculator;
            _bigIconControllers = bigIconControllers;
        }

        public Task ProcessIconsAsync(CancellationToken token)
        {
            var tasks = from icon in _bigIconCalculator.GetIcons()
                        from controller in _bigIconControllers
                        where controller.IconType == icon.Type
                        select controller.ProcessIconAsync(icon, token);

            // ToList starts all the plays before WhenAll. The returned task ends when the last
            // play ends, and it is already complete when there are no icons.
            return Task.WhenAll(tasks.ToList());
        }
    }
}
