/*
 * Start-bonus component that treats every spin response as an in-game bonus and hands it to the
 * bonus controller. On resume it copies free-spin and progressive state from the start-game
 * response into the last response. It then announces any awarded free spins before the base
 * resume.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Shared.Slot.Components.StartBonus;
using Slots.Common;
using Slots.Common.Slot;
using Started = TelmeRia.Core.EventArgs.FreeSpins.Started;
using Slots.Common.Machines;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot236.Bonus
{
    internal class Slot236StartBonusComponent : InGameStartBonusComponent<object>
    {
        private readonly IEventAggregator _eventAggregator;

        public Slot236StartBonusComponent(IGameService gameService, IEventAggregator eventAggregator, InGameBonusControllerBase<object> bonusController, bool isClearScreen = false)
            : base(gameService,bonusController, isClearScreen)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Always true, so the in-game bonus path is taken whatever the response contains.
        /// </summary>
        protected override bool IsInGameBonus(Core.ReelNetAPI.SpinResponse response)
        {
            return true;
        }

        /// <summary>
        /// LastResponse must hold the new FreeSpins before IsBegin is set on it, and before the
        /// Started message and the base resume read it. IsScatter is cleared. Started is sent only
        /// when at least one free spin was awarded; a Count of 0 sends nothing.
        /// </summary>
        protected override void ResumeSlot(bool bonusGameCompleted)
        {
            LastResponse.FreeSpins = StartGameResponse.FreeSpins;
            LastResponse.FreeSpins.IsBegin = true;
            LastResponse.ProgressiveStates = StartGameResponse.ProgressiveStates;
            LastResponse.IsScatter = false;
            if (LastResponse.FreeSpins.Count > 0)
            {
                _eventAggregator.SendMessage(new Started(0, StartGameResponse.TotalFreeSpins, LastResponse.FreeSpins.Count,
                    StartGameResponse.freeSpinModeId));
            }
            
            base.ResumeSlot(bonusGameCompleted);
        }

        /// <summary>
        /// isRestored is always replaced with false, so the base always runs its non-restored path.
        /// </summary>
        protected override Task StartBonusAsync(bool isRestored, int bonusId = -1)
        {
            return base.StartBonusAsync(false, bonusId);
        }
        
        /// <summary>
        /// Delegates the whole bonus to BonusController.
        /// </summary>
        protected override Task ProcessInGameBonusAsync(MinigameStartParams startParams)
        {
            return BonusController.ProcessBonusAsync(startParams);
        }
    }
}
