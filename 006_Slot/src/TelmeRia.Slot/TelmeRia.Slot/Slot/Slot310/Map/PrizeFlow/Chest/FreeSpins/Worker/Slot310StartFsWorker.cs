/*
 * Starts a free-spins round won from a map chest. With the footer busy, it plays the character's
 * win move and reads the prize info from the tile map with movement. It finds the chest view and
 * tile view at the prize position and plays the chest interaction on that tile. Next it loads the
 * free-spins scene, switches the slot to the game mode given at construction, hides the chest and
 * waits the configured switching delay. Each step is awaited in turn and receives the same token.
 * No idle call is made, so the footer is left busy when the method ends.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot310.Configs;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Worker
{
    [WorkerFor(nameof(Slot310StartFsWorker))]
    [Transient]
    public class Slot310StartFsWorker: IWorker
    {
        private readonly Slot310FreeSpinsConfig _freeSpinsConfig;
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot310TileMapContentProvider _mapContentProvider;
        private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;
        private readonly Slot310FreeSpinsSceneLoadingController _sceneLoadingController;
        private readonly ITileMapDataProvider _tileMapDataProvider;
        private readonly Slot310FreeSpinsFromChestController _freeSpinsFromChestController;
        /// <summary>
        /// Mode passed to the switcher once the free-spins scene is loaded; it comes from the
        /// constructor.
        /// </summary>
        private readonly int _gameMode;

        public Slot310StartFsWorker(
            Slot310FreeSpinsConfig freeSpinsConfig,
            IFramePulse framePulse,
            ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher,
            Slot310FreeSpinsSceneLoadingController sceneLoadingController,
            Slot310TileMapContentProvider mapContentProvider,
            ISlot310CharacterTileMapMovementController characterTileMapMovementController,
            ITileMapDataProvider tileMapDataProvider,
            Slot310FreeSpinsFromChestController freeSpinsFromChestController,
            int gameMode
        )
        {
            _freeSpinsConfig = freeSpinsConfig;
            _framePulse = framePulse;
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _sceneLoadingController = sceneLoadingController;
            _gameMode = gameMode;
            _mapContentProvider = mapContentProvider;
            _characterTileMapMovementController = characterTileMapMovementController;
            _tileMapDataProvider = tileMapDataProvider;
            _freeSpinsFromChestController = freeSpinsFromChestController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();

            // The character view is fetched typed as Slot310CharacterUiControl for the movement
            // controller's win animation.
            var characterView = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();

            await _characterTileMapMovementController.WinAsync(characterView, token);

            // The prize info supplies the position and id used to find both the chest view and the
            // tile view.
            var prizeInfo = _tileMapDataProvider.GetTileMapWithMovement().GetPrizeInfo();
            
            // The chest is looked up by the prize position and the prize id as a string; an id of
            // 7 is looked up as "7".
            var chestView = _mapContentProvider.GetPrizeById<Slot310ChestUiControl>(prizeInfo.Position, prizeInfo.Id.ToString());
            var tileView = _mapContentProvider.GetTileView(prizeInfo.Position);

            // The chest interaction runs on the map tile before the free-spins scene is loaded.
            await _freeSpinsFromChestController.InteractAsync(tileView, chestView, token);

            await _sceneLoadingController.LoadFreeSpinsSceneAsync(token);

            // Switching waits until the free-spins scene has loaded.
            await _slotSwitcher.SwitchAsync(_gameMode, token);

            // The chest is hidden only after the switch, so it stays visible through the
            // interaction and the scene loading.
            chestView.Visible = false;

            // The configured switching delay is the last step before the worker returns.
            await GameTimer.Wait(_freeSpinsConfig.SwitchingDelay, _framePulse, token);
        }
    }

}
