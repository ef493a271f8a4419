/*
 * Builds the isometric tile map node for the map screen and puts a character on it. CreateAsync
 * first recalculates the optimization bounds, then has the injected node factory build the node on
 * the loading thread environment and returns to the main thread environment before configuring it;
 * the build time is logged. It then sets a cull rectangle, creates the character UI control,
 * starts it idling, wraps it in a Character with a fixed speed, adds it at the model's current
 * position and writes the resulting position back to the map.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Factory;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using Monosyne;
using Monosyne.Scene.V3.Iso;
using Monosyne.Threading;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using XLog;
using TileMapNodeExt = TelmeRia.Shared.TileMapInfra.Ext.TileMapNodeExt;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory
{
    public class Slot310TileMapFactory : ITileMapFactory
    {
        private readonly Game _game;
        private readonly IScreenManager _screenManager;
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly Slot310TileMapOptimizationBoundsController _optimizationBoundsController;
        private readonly ITileMapNodeFactory _tileMapNodeFactory;
        private readonly ISlot310CharacterTileMapMovementController _movementController;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot310TileMapFactory));

        public Slot310TileMapFactory(
            Game game,
            IScreenManager screenManager,
            ISlotUiControlFactory uiControlFactory,
            Slot310TileMapOptimizationBoundsController optimizationBoundsController,
            ITileMapNodeFactory tileMapNodeFactory,
            ISlot310CharacterTileMapMovementController movementController)
        {
            _game = game;
            _screenManager = screenManager;
            _uiControlFactory = uiControlFactory;
            _optimizationBoundsController = optimizationBoundsController;
            _tileMapNodeFactory = tileMapNodeFactory;
            _movementController = movementController;
        }

        public async Task<TileMapNode> CreateAsync(TileMapModel model, CancellationToken token)
        {
            _optimizationBoundsController.CalculateBounds();

            var tileMap = await CreateTileMapWithProfilingAsync(token);

            tileMap.EnableCulling = true;
            // The rectangle runs from minus one screen width and height to plus one, so it is
            // twice the screen size and centred on the origin; with a 1920x1080 coordinate system
            // it starts at (-1920,-1080) and is 3840x2160.
            tileMap.CullRect = new RectangleF(-_screenManager.CoordinateSystem.Width,
                -_screenManager.CoordinateSystem.Height,
                2 * _screenManager.CoordinateSystem.Width,
                2 * _screenManager.CoordinateSystem.Height);

            var mapPosition = model.CurrentPosition;
            var characterNode = await _uiControlFactory.CreateAndInitializeAsync<Slot310CharacterUiControl>(token);

            // The idle task is not awaited, so idling runs in the background while setup continues
            // and the character is added to the map.
            _movementController.IdleAsync(characterNode, 0, token);

            characterNode.DrawOrder = 1;

            var slotCharacter = new Character(characterNode)
            {
                Speed = 0.15f
            };

            // The position goes in by ref, so the map position set below is whatever AddCharacter
            // leaves in mapPosition, which can differ from model.CurrentPosition.
            tileMap.AddCharacter(slotCharacter, ref mapPosition);

            TileMapNodeExt.SetMapPosition(tileMap, mapPosition);

            return tileMap;
        }

        private async Task<TileMapNode> CreateTileMapWithProfilingAsync(CancellationToken token)
        {
            var stopwatch = Stopwatch.StartNew();

            var result = await CreateTileMapAsync(token);

            // Elapsed time is read before Stop, and it covers the node build together with both
            // context switches.
            Log.Info($"Slot310TileMapComponent. Profiling map creating: {stopwatch.ElapsedMilliseconds} milliseconds");

            stopwatch.Stop();

            return result;
        }

        private async Task<TileMapNode> CreateTileMapAsync(CancellationToken token)
        {
            // Only the node factory call runs on the loading environment. Switching back before
            // returning means the culling setup and character creation in CreateAsync continue on
            // the main thread environment.
            await SwitchContext.To(_game.Platform.LoadingThreadEnvironment, false);
            var tileMapNode = await _tileMapNodeFactory.CreateAsync(token);
            await SwitchContext.To(_game.Platform.MainThreadEnvironment, false);
            return tileMapNode;
        }
    }
}
