/*
 * Closes Slot414's free spins: the win accumulated over them, read from the current spin response,
 * is credited to the session and announced as a Win message, then the slot switches back to the
 * regular engine and restores the base game icons.
 */
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot367.Model;
using TelmeRia.Slot.Slot.Slot414.Configs;
using TelmeRia.Slot.Slot.Slot414.Icons;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot414.FreeSpins.Workers
{
    public class Slot414FreeSpinsEndWorker : IWorker
    {
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot414SwitcherConfig _switcherConfig;
        private readonly ISlot414IconsReplacer _iconsReplacer;

        public Slot414FreeSpinsEndWorker(
            IEventAggregator eventAggregator,
            IResponseProvider<Slot367MaasSpinModel> responseProvider,
            IGameSession gameSession,
            IMultiModeSlotSwitcher slotSwitcher,
            Slot414SwitcherConfig switcherConfig,
            ISlot414IconsReplacer iconsReplacer
        )
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _gameSession = gameSession;
            _slotSwitcher = slotSwitcher;
            _switcherConfig = switcherConfig;
            _iconsReplacer = iconsReplacer;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            var win = _responseProvider.Current.FreeSpinAccumulatedWin;
            _gameSession.AddToCoinsFromSlot(win);
            // The win is credited and announced before the switch starts, so a cancelled switch
            // does not undo them.
            _eventAggregator.SendMessage(new Win(win, win));

            await _slotSwitcher.SwitchAsync(_switcherConfig.RegularEngineIndex, token);
            // Base icons are set only after the switch to RegularEngineIndex has completed.
            _iconsReplacer.SetBaseGameIcons();
        }
        
    }
}
