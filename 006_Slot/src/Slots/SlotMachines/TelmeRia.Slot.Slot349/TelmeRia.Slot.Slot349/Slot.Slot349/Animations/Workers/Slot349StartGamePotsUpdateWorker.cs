/*
 * Refreshes pot and progress visuals when a game starts. In free spins it first replaces the top
 * tapes, then awaits the progress update with the provider's current data, and only after that
 * awaits the scatter pot update. The steps run one after another, never in parallel, and both
 * awaited calls share the same cancellation token.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Data;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;
using TelmeRia.Slot.Slot.Slot349.FakeReels;

namespace TelmeRia.Slot.Slot.Slot349.Animations.Workers
{
    public class Slot349StartGamePotsUpdateWorker : IWorker
    {
        private readonly Slot349FreeSpinScatsController _scatsController;
        private readonly Slot349TopTapesReplacer _tapesReplacer;
        private readonly Slot349ProgressController _progressController;
        private readonly ISlot349ProgressDataProvider _dataProvider;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot349StartGamePotsUpdateWorker(
            Slot349FreeSpinScatsController scatsController,
            Slot349TopTapesReplacer tapesReplacer,
            Slot349ProgressController progressController,
            ISlot349ProgressDataProvider dataProvider,
            ISlotStateProvider slotStateProvider)
        {
            _scatsController = scatsController;
            _tapesReplacer = tapesReplacer;
            _progressController = progressController;
            _dataProvider = dataProvider;
            _slotStateProvider = slotStateProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Tape replacement is synchronous, so it is finished before either awaited update
            // begins; outside free spins it is skipped.
            if (_slotStateProvider.IsFreespins)
            {
                _tapesReplacer.ReplaceTopTapes();
            }

            await _progressController.UpdateProgressAsync(_dataProvider.GetData(), token);
            
            // Reached only after the progress update completes; if that update throws or is
            // cancelled, the scatter pots are not updated.
            await _scatsController.UpdateScatterPotsAsync(token);
        }
    }
}
