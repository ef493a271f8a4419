/*
 * Runs slot 249's wheel bonus inside the game. The slot container is switched "off", the base flow
 * runs the bonus through the controller, and then the container is switched back "on". Bonus
 * results are copied into LastResponse. ResumeSlot then derives the scatter flag and the free spin
 * count from the start game response, and sends Win before the base resume. Every response is
 * treated as an in-game bonus.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StartBonus;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Slot.Slot221.Bonus;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot249.Bonus
{
    internal class Slot249StartBonusComponent : InGameStartBonusComponent<Slot249BonusItemResult>
    {
        /// <summary>
        /// Found in Initialize and used by StartBonusAsync; Initialize must run first.
        /// </summary>
        private ControlNode _slotScale;
        
        public Slot249StartBonusComponent(IGameService gameService, InGameBonusControllerBase<Slot249BonusItemResult> bonusController) 
            : base(gameService, bonusController, false)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            _slotScale = MachineEnvironment.SlotScene.FindById<ControlNode>("scale_slot_container");
        }
        
        protected override bool IsInGameBonus(SpinResponse response)
        {
            return true;
        }

        protected override async Task StartBonusAsync(bool isRestored, int bonusId = -1)
        {
            await _slotScale.PostStateMachineEventAsync("off");
            await base.StartBonusAsync(isRestored, bonusId);
            // If the component was disposed during the bonus, the container stays off and no
            // messages are sent.
            if (_isDisposed)
            {
                return;
            }
            await _slotScale.PostStateMachineEventAsync("on");
            if(isRestored)
            {
                // Sent only for a restored bonus, using slot 221's cancel event.
                MachineEnvironment.EventAggregator.SendMessage(new Slot221.Slot221Events.BonusCanceled());
            }
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }
        
        protected override async Task ProcessInGameBonusAsync(MinigameStartParams startParams)
        {
            Slot249BonusItemResult response = await BonusController.ProcessBonusAsync(startParams);
            // The win is added, while mode and counts are overwritten; a result of 8 spins sets
            // both current and total to 8.
            LastResponse.WinAmount += response.WinAmount;
            LastResponse.freeSpinModeId = response.FreeSpinModeId;
            LastResponse.CurrentFreeSpins = response.FreeSpinsCount;
            LastResponse.TotalFreeSpins = response.FreeSpinsCount;
        }

        protected override void ResumeSlot(bool bonusGameCompleted)
        {
            // True only when LastResponse has no free spins and the start game response has some,
            // e.g. 0 and 8. It must be computed before the count is copied below, or it would
            // always be false.
            LastResponse.IsScatter = LastResponse.FreeSpins.Count == 0 && StartGameResponse.FreeSpins.Count > 0;

            if (LastResponse.IsScatter)
            {
                LastResponse.ScatterType = "FREE_SPINS";
            }
            
            LastResponse.FreeSpins.Count = StartGameResponse.FreeSpins.Count;
            // Reports the accumulated win together with the start game response's free spins
            // amount.
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(LastResponse.WinAmount, StartGameResponse.FreeSpinsAmount));
            base.ResumeSlot(bonusGameCompleted);
        }
    }
}
