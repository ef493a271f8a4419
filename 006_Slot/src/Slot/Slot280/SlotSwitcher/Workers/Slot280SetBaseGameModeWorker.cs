/*
 * Records the mode from the start-game spin response in the injected holder and logs it, without
 * switching reels, icons or scene states. The holder's setter drops unmapped modes. The shown
 * holders' GetModeFromServerResponse returns either a mapped mode or the mapped default, so their
 * result is always kept.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using XLog;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher.Workers
{
    internal class Slot280SetBaseGameModeWorker : IWorker
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot280SetBaseGameModeWorker));


        private readonly ISlot280SlotModeHolder _slotModeHolder;

        private readonly IStartGameResponseProvider _startGameResponseProvider;


        public Slot280SetBaseGameModeWorker(ISlot280SlotModeHolder slotModeHolder, IStartGameResponseProvider startGameResponseProvider)
        {
            _slotModeHolder = slotModeHolder;
            _startGameResponseProvider = startGameResponseProvider;
        }


        public Task DoWorkAsync(CancellationToken token)
        {
            var response = _startGameResponseProvider.Response.SpinResponse;
            var mode = _slotModeHolder.GetModeFromServerResponse(response);
            Log.Info($"Mode from server = {mode}");

            _slotModeHolder.CurrentMode = mode;

            // Nothing here is asynchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

    }

}
