/*
 * Runs a chain of bonus levels one after another through processors made by the factory. Each
 * processor is started, asked for one result and ended. If that result offers a next bonus, a new
 * processor is queued for the next round and the spin-again popup is awaited. Winnings add up
 * across levels, while the free-spin count is overwritten.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Slot.Slot221.Bonus;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot221
{
    public class Slot221InGameBonusController : InGameBonusControllerBase<Slot221BonusResult>
    {
        private readonly IInGameProcessorFactory<object, Slot221BonusItemResult> _factory;
        private readonly Slot221SpinAgainPopupController _popupController;

        public Slot221InGameBonusController(
            IInGameProcessorFactory<object, Slot221BonusItemResult> factory,
            Slot221SpinAgainPopupController popupController
        )
        {
            _factory = factory;
            _popupController = popupController;
        }

        public override async Task<Slot221BonusResult> ProcessBonusAsync(MinigameStartParams startParams)
        {
            var freeSpinsCount = 0;
            var winAmount = 0L;

            // A queue makes levels run strictly in order. It starts with one processor for the
            // initial round and grows by at most one per finished level.
            var processors = new Queue<IInGameBonusProcessor<object, Slot221BonusItemResult>>();
            processors.Enqueue(_factory.Create(startParams));

            while (processors.Count > 0)
            {
                var processor = processors.Dequeue();

                await processor.StartAsync();
                // Null is passed because the processor drives its own wheel spins and needs no
                // item from the caller.
                var result = await processor.ProcessNextAsync(null);
                await processor.EndAsync();

                winAmount += result.WinAmount;
                // The count is assigned, not added, so the last level's value wins. For example,
                // if level one reports 5 and level two reports 8, the result is 8.
                freeSpinsCount = result.FreeSpinsCount;

                if (result.IsNextBonusAvailable)
                {
                    // startParams is changed in place and reused, so the next processor is created
                    // for the new round id. The popup is awaited before that processor starts.
                    startParams.StartRound = result.NextBonusId;
                    processors.Enqueue(_factory.Create(startParams));

                    await _popupController.ShowPopupAsync();
                }
            }

            return new Slot221BonusResult(winAmount, freeSpinsCount);
        }
    }
}
