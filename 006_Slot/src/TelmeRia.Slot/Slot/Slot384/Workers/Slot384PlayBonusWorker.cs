using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot384.Bonus.Controllers;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot384.Workers
{
    /// <summary>
    /// Plays slot 384's pick bonus game (the playBonusGame route, or its recovery): its main controller shows the bonus
    /// screen and ends when the bonus is over.
    /// </summary>
    public class Slot384PlayBonusWorker : IWorker
    {
        private readonly IControllerFactory _controllerFactory;

        public Slot384PlayBonusWorker(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            using (var bonusController = await _controllerFactory.CreateEx<Slot384BonusMainController>().BuildAsync())
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                bonusController.Start();
                await bonusController.Result;
            }
        }
    }
}
