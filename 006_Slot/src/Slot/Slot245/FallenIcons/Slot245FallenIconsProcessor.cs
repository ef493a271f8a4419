/*
 * Runs each iteration of a model through a single iteration processor, one after another in list
 * order, checking the token before each. Any OperationCanceledException, whether from the token or
 * from a processor aborting, ends the loop and is swallowed, so callers see a normal completion.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public class Slot245FallenIconsProcessor
    {
        private readonly ISlot245FallenIconsIterationProcessor _iterationProcessor;

        public Slot245FallenIconsProcessor(ISlot245FallenIconsIterationProcessor iterationProcessor)
        {
            _iterationProcessor = iterationProcessor;
        }

        public async Task ProcessAsync(Slot245FallenIconsModel model, CancellationToken token)
        {
            try
            {
                foreach (var item in model.Iterations)
                {
                    token.ThrowIfCancellationRequested();
                    await _iterationProcessor.ProcessAsync(item, token);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
