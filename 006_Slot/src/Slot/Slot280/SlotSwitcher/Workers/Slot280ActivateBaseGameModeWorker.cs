/*
 * Reads the start-game spin response, gets the mode from it through the injected holder, and
 * activates the base game in that mode synchronously. The same mode is passed as both source and
 * target of the icon switch. All the work is synchronous, so a completed task is returned.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher.Workers
{
    internal class Slot280ActivateBaseGameModeWorker : IWorker
    {
        private readonly ISlot280SlotModeHolder _slotModeHolder;

        private readonly ISlot280SlotSwitcherController _slotSwitcher;

        private readonly IStartGameResponseProvider _startGameResponseProvider;


        public Slot280ActivateBaseGameModeWorker(ISlot280SlotModeHolder slotModeHolder, ISlot280SlotSwitcherController slotSwitcher,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _slotModeHolder = slotModeHolder;
            _slotSwitcher = slotSwitcher;
            _startGameResponseProvider = startGameResponseProvider;
        }


        public Task DoWorkAsync(CancellationToken token)
        {
            var response = _startGameResponseProvider.Response.SpinResponse;
            var mode = _slotModeHolder.GetModeFromServerResponse(response);

            // The injected holder is only read here. ActivateBaseGame stores the mode in the
            // base-game holder, and only if that holder's mapping contains it.
            _slotSwitcher.ActivateBaseGame(mode, mode);

            return Task.CompletedTask;
        }

    }

}
