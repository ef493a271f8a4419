/*
 * Starts the slot 322 kite bonus from the shared start-bonus flow. Every spin response counts as
 * an in-game bonus, and handling one runs the whole bonus through the controller and then fetches
 * the start game response.
 */
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Shared.Slot.Components.StartBonus;
using Slots.Common;
using Slots.Common.Machines;
using Slots.Common.Slot;
using XLog;
using Logger = XLog.Logger;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus
{
    internal class Slot322StartBonusComponent : InGameStartBonusComponent<Slot322BonusResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot322StartBonusComponent));

        public Slot322StartBonusComponent(IGameService gameService,
            InGameBonusControllerBase<Slot322BonusResult> bonusController,
            bool isClearScreen = false) : base(gameService, bonusController, isClearScreen)
        {
        }

        /// <summary>
        /// Always true, whatever the response holds.
        /// </summary>
        protected override bool IsInGameBonus(SpinResponse response)
        {
            return true;
        }

        protected override async Task ProcessInGameBonusAsync(MinigameStartParams startParams)
        {
            Log.Info("Kite bonus game for slot 322 was initiated");
            // The bonus result is discarded, and GetStartGameResponse is awaited only after the
            // whole bonus, final popup included, has finished.
            await BonusController.ProcessBonusAsync(startParams);
            await this.GetStartGameResponse();
        }
    }
}
