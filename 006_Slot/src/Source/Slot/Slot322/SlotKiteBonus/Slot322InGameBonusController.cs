/*
 * Obsolete controller that runs a kite bonus through a newly created processor: start it, make one
 * ProcessNextAsync call with a null item, then end it.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Components.InGameBonus;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus
{
	[System.Obsolete]
    public class Slot322InGameBonusController : InGameBonusControllerBase<Slot322BonusResult>
    {
        private readonly IInGameProcessorFactory<object, Slot322BonusResult> _inGameProcessorFactory;

        public Slot322InGameBonusController(IInGameProcessorFactory<object, Slot322BonusResult> inGameProcessorFactory)
        {
            _inGameProcessorFactory = inGameProcessorFactory;
        }


        public override async Task<Slot322BonusResult> ProcessBonusAsync(MinigameStartParams startParams)
        {
            var processor = _inGameProcessorFactory.Create(startParams);

            await processor.StartAsync();
            
            // One call covers the whole bonus because the processor loops over every round itself;
            // if this call throws, EndAsync is skipped.
            var result = await processor.ProcessNextAsync(null);
                
            await processor.EndAsync();

            return result;
        }
    }
}
