/*
 * Runs a chain of wheel bonus rounds. For each round it gets a processor from the factory and
 * awaits StartAsync, one ProcessNextAsync and EndAsync in that order. It queues another round
 * while a result says a next bonus is available. Wins are summed across rounds. The free spin mode
 * and count come from the last round only.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.InGameBonus;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot249.Bonus
{
    public class Slot249InGameBonusController : InGameBonusControllerBase<Slot249BonusItemResult>
    {
        private readonly IInGameProcessorFactory<object, Slot249BonusItemResult> _factory;
        
        public Slot249InGameBonusController(IInGameProcessorFactory<object, Slot249BonusItemResult> factory)
        {
            this._factory = factory;
        }

        public override async Task<Slot249BonusItemResult> ProcessBonusAsync(MinigameStartParams startParams)
        {
            long winAmount = 0;
            int freeSpinModeId = 0;
            int freeSpinsCount = 0;
            
            // The queue never holds more than one processor, because each pass dequeues one and
            // enqueues at most one.
            Queue<IInGameBonusProcessor<object,Slot249BonusItemResult>> processors = new Queue<IInGameBonusProcessor<object,Slot249BonusItemResult>>();
            processors.Enqueue(this._factory.Create(startParams));

            while (processors.Count > 0)
            {
                IInGameBonusProcessor<object,Slot249BonusItemResult> processor = processors.Dequeue();
                await processor.StartAsync();
                // The processor ignores the item argument, so null is passed.
                Slot249BonusItemResult result = await processor.ProcessNextAsync(null);
                await processor.EndAsync();
                
                // Rounds winning 100 then 50 give 150. If the first round gave 10 spins and the
                // second 0, the result carries 0.
                winAmount += result.WinAmount;
                freeSpinModeId = result.FreeSpinModeId;
                freeSpinsCount = result.FreeSpinsCount;
                
                if (result.IsNextBonusAvailable)
                {
                    // Each follow-up round is created with the same start parameters.
                    processors.Enqueue(this._factory.Create(startParams));
                }
            }

            // The last argument is false, so the caller sees the chain as finished.
            return new Slot249BonusItemResult(winAmount, freeSpinModeId, freeSpinsCount, false);
        }
    }
}
