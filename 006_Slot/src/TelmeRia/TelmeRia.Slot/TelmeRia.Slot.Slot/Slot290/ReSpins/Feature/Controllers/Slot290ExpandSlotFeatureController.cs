/*
 * Grows the re-spin slot during the feature. The async path reads the next game zone from the
 * current spin response. Only when that zone is above the holder's current expansion mode does it
 * move the slot and the character to mode + 1 in parallel. After both finish, it re-sticks the
 * icons. The sync path takes the active game zone from the start-game response and sets the slot
 * to that mode directly.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.ExpandSlot;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;


namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers
{
    public class Slot290ExpandSlotFeatureController : Slot290FeatureControllerBase
    {
        private readonly Slot290ReSpinsSlotHolder _slotHolder;
        private readonly Slot290StickyIconsController _stickyIconsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot290ExpandSlotFeatureController(
            Slot290CharacterStateHolder characterStateHolder,
            Slot290ReSpinsSlotHolder slotHolder,
            Slot290StickyIconsController stickyIconsController,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider, 
            ISlot290FeatureIconProcessor iconTriggerProcessor,
            string featureType)
            : base(characterStateHolder, iconTriggerProcessor, featureType)
        {
            _slotHolder = slotHolder;
            _stickyIconsController = stickyIconsController;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        protected override async Task ProcessFeatureAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            int nextGamezone = _responseProvider.Current.GetNextGameZoneFeature();

            // The step is always one: with mode 1 and a next zone of 3, this call goes to mode 2.
            int expansionMode = _slotHolder.ExpansionMode + 1;

            if (nextGamezone > _slotHolder.ExpansionMode)
            {
                await Task.WhenAll(
                    _slotHolder.SetGameModeAsync(expansionMode, token),
                    CharacterStateHolder.ToReSpinsAddRowStateAsync(expansionMode, token));

                // Runs only after both the slot and the character transitions have completed.
                await _stickyIconsController.StickIconsAsync(token);
            }
        }

        protected override void ProcessFeature(Slot290IconFeatureDto data)
        {
            var gameZone = _startGameResponseProvider.Response.SpinResponse.GetActiveGameZone();
            // Applied even for zone 0, while the character changes only when the zone is above 0.
            _slotHolder.SetGameMode(gameZone);

            if (gameZone > 0)
            {
                CharacterStateHolder.ToReSpinsAddRowState(gameZone);
            }
        }
    }
}
