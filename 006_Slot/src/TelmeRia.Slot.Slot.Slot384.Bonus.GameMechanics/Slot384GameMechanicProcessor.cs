/*
 * Runs the bonus game's mechanics in the order of the colors listed by the state controller. A
 * shared intro flag is stored first. Then, for each color, every registered mechanic with that
 * color is awaited one after another. The same state and UI controllers pass to each mechanic, so
 * later mechanics act on the state earlier ones left behind.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.Slot384.Bonus.Controllers;
using TelmeRia.Slot.Slot.Slot384.Configs;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.GameMechanics
{
    public class Slot384GameMechanicProcessor : ISlot384GameMechanicProcessor
    {
        private readonly IList<ISlot384GameMechanic> _gameMechanics;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly Slot384MainConfig _config;

        public Slot384GameMechanicProcessor(IList<ISlot384GameMechanic> gameMechanics, ISlotSharedDataStorage sharedDataStorage, Slot384MainConfig config)
        {
            _gameMechanics = gameMechanics;
            _sharedDataStorage = sharedDataStorage;
            _config = config;
        }

        public async Task ProcessAsync(Slot384BonusStateController stateController,
            Slot384BonusUiController uiController, CancellationToken token)
        {
            // The flag is set once, under the tag named in config, before any mechanic runs.
            _sharedDataStorage.Set(_config.HamsterManiaIntroAnimationTag, true);
            foreach (var color in stateController.GameMechanics)
            {
                await ProcessColorAsync(color, stateController, uiController, token);
            }
        }

        /// <summary>
        /// Public so a single color can be run on its own. A color with no matching mechanic
        /// completes without doing anything.
        /// </summary>
        public async Task ProcessColorAsync(Features.BowlMilestones.Data.Slot384BowlColor color, Slot384BonusStateController stateController, 
            Slot384BonusUiController uiController, CancellationToken token)
        {
            foreach (var mechanic in _gameMechanics)
            {
                // Cancellation is checked before each mechanic, matching or not, so a cancelled
                // token stops the sequence between mechanics. With an empty list, nothing throws.
                token.ThrowIfCancellationRequested();
                if (mechanic.Color == color)
                {
                    await mechanic.ApplyMechanicAsync(stateController, uiController, token);
                }
            }
        }
    }
}
