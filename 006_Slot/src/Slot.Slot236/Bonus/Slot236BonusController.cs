/*
 * Runs a bonus round by asking the injected factory for a processor for the given start
 * parameters. It then drives that processor through start, one next step with a null argument, and
 * end, strictly in that order. Cancellation at any step ends the round quietly, and the result is
 * always null.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.InGameBonus;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot236.Bonus
{
    public class Slot236BonusController : InGameBonusControllerBase<object>
    {
        private readonly IInGameProcessorFactory<object, object> _factory;

        public Slot236BonusController(IInGameProcessorFactory<object, object> factory)
        {
            _factory = factory;
        }

        public override async Task<object> ProcessBonusAsync(MinigameStartParams startParams)
        {
            var processor = _factory.Create(startParams);
            
            try
            {
                await processor.StartAsync();
                await processor.ProcessNextAsync(null);
                await processor.EndAsync();
            }
            catch (OperationCanceledException)
            {
            }
            
            return null;
        }
    }
}
