/*
 * Builds and shows a scrollable mini-map popup for the tile map. Initialization moves to the
 * loading thread, creates the popup and derives tile size and scroll limits from its content
 * bounds. It then places prize items on unvisited tiles, the character at the current position and
 * path pieces along the completed moves. Finally it hooks the popup's scroll events and sets a
 * starting offset that keeps the character in view. OnStart shows the popup modally and completes
 * with Unit.Nothing once the modal task ends. OnDispose unhooks the scroll events and cancels the
 * shared token source.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using TelmeRia.Slot.Slot.Slot310.MiniMap.Data;
using TelmeRia.Slot.Slot.Slot310.MiniMap.Factory;
using TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Threading;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using XLog;
using Vector2D = Monosyne.Vector2D;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Controllers
{
    public class Slot310MiniMapPopupController : ControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot310MiniMapPopupController));
        
        protected readonly Game Game;
        protected readonly TileMapModel MapModel;
        /// <summary>
        /// Linked to the stage's cancellation token, so ending the stage cancels creation and
        /// showing; OnDispose also cancels it directly.
        /// </summary>
        protected readonly CancellationTokenSource CancellationTokenSource;
        protected readonly IStageHolder StageHolder;
        
        /// <summary>
        /// Stays null when initialization is canceled, which is why OnStart and OnDispose check it
        /// before use.
        /// </summary>
        protected Slot310MiniMapPopup Popup;
        /// <summary>
        /// Set by SetMiniMapData; every position, path and scroll calculation below reads it, so it
        /// must be filled before any item is created.
        /// </summary>
        protected MiniMapSizeData MiniMapSizeData;
        protected MiniMapScrollData MiniMapScrollData;

        private readonly Slot310MiniMapItemFactory _itemFactory;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Slot310TileMapConfig _tileMapConfig;
        
        public Slot310MiniMapPopupController(Game game, 
            Slot310MiniMapItemFactory itemFactory,
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            Slot310TileMapConfig tileMapConfig,
            TileMapModel mapModel)
        {
            Game = game;
            _itemFactory = itemFactory;
            _controlFactory = controlFactory;
            StageHolder = stageHolder;
            _tileMapConfig = tileMapConfig;
            MapModel = mapModel;
            // Canceling this linked source does not cancel the stage token, but canceling the
            // stage token cancels this one.
            CancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(stageHolder.CurrentStage.StageCancellationToken);
        }

        /// <summary>
        /// An OperationCanceledException is swallowed here, so a canceled creation leaves Popup
        /// null instead of failing the controller.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            try
            {
                var stopwatch = Stopwatch.StartNew();
                Popup = await CreateAndConfigurePopupAsync(CancellationTokenSource.Token);
                Popup.EnableStartPosition(false);
                Subscribe();
                // The starting offset is applied after Subscribe, through the same
                // SetMiniMapPosition used by scrolling, so the scrollbar matches it from the
                // start.
                SetMiniMapPosition(GetStartPosition(Popup.MapHoledPosition));

                LogInfo($"Slot310MiniMapPopupController. Profiling mini map creating: {stopwatch.ElapsedMilliseconds} milliseconds");
                stopwatch.Stop();
            }
            catch (OperationCanceledException) {}
        }

        private async Task<Slot310MiniMapPopup> CreateAndConfigurePopupAsync(CancellationToken token)
        {
            await SwitchContext.To(Game.Platform.LoadingThreadEnvironment, false);
            var popup = await _controlFactory.CreateAndInitializeAsync<Slot310MiniMapPopup>(token);
            // Must run before FillContentAsync and CreateFullPathAsync, because both convert tile
            // indexes to pixels with MiniMapSizeData.
            SetMiniMapData(popup.ContentBounds);
            await FillContentAsync(popup, token);
            await CreateFullPathAsync(popup.TileHolder, token);
            return popup;
        }

        /// <summary>
        /// Starts one prize task per unvisited tile of each configured prize id, plus one character
        /// task, and returns a single WhenAll task over all of them.
        /// </summary>
        private Task FillContentAsync(Slot310MiniMapPopup popup, CancellationToken token)
        {
            var factoryTasks = new List<Task>();
            
            _tileMapConfig.MiniMapPrizeNameById.Keys.ForEach(prizeId =>
            {
                MapModel.GetNoVisitedTileIndexesByPrizeId(prizeId).ForEach(tileIndex =>
                {
                    factoryTasks.Add(_itemFactory.CreatePrizeAsync(popup.ItemHolder, _tileMapConfig.ConvertToMiniMapCoordinate(tileIndex), 
                        MiniMapSizeData, prizeId, token));
                });
            });

            // The character is placed with GetPosition, which multiplies column and row by the
            // tile size, while prizes pass MiniMapSizeData to the factory to convert.
            factoryTasks.Add(_itemFactory.CreateCharacterAsync(
                popup.CharacterHoled, 
                GetPosition(_tileMapConfig.ConvertToMiniMapCoordinate(MapModel.CurrentPosition)),
                token));

            return Task.WhenAll(factoryTasks);
        }

        /// <summary>
        /// With no completed moves, no path is drawn. Otherwise a "start" piece goes at the first
        /// move's source and one piece at each later destination, and the last destination gets a
        /// piece only when the current column differs from it.
        /// </summary>
        private Task CreateFullPathAsync(ContainerNode tileHolder, CancellationToken token)
        {
            if (MapModel.CompletedMoves.Moves.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }
            
            var tasks = new List<Task>();
            var completedMoves = MapModel.CompletedMoves.Moves;
            tasks.Add(_itemFactory.CreatePathAsync(tileHolder, _itemFactory.GetPositionOnMiniMap(_tileMapConfig.ConvertToMiniMapCoordinate(completedMoves.First().Source), MiniMapSizeData),
                "start", token));
            var movesCount = completedMoves.Count;
            // Stops one short of the end because each piece needs the following move's destination
            // or direction.
            for (var index = 0; index < movesCount - 1; index++)
            {
                var nextDestination = completedMoves[index + 1].Destination;
                var destination = completedMoves[index].Destination;

                var currentColumn = destination.Column;
                // A column jump of more than one picks iso directions from the rows; for example,
                // destination columns 3 then 5 give |5-3| = 2 and take this branch.
                if (Math.Abs(nextDestination.Column - currentColumn) > 1)
                {
                    // The first move has no earlier destination, so its own source row stands in
                    // as the previous row.
                    var previousRow = index > 0 ? completedMoves[index - 1].Destination.Row : completedMoves[index].Source.Row;
                    var firstIsoDirection = GetFirstIsoDirection(destination.Row, previousRow);
                    var secondIsoDirection = GetSecondIsoDirection(destination.Row, previousRow, nextDestination.Column, destination.Column);
                    
                    tasks.Add(_itemFactory.CreatePathAsync(tileHolder, 
                        _itemFactory.GetPositionOnMiniMap(_tileMapConfig.ConvertToMiniMapCoordinate(destination), MiniMapSizeData), firstIsoDirection, secondIsoDirection, token));
                }

                else
                {
                    // Adjacent columns reuse the move directions: this move's direction first,
                    // then the next move's.
                    tasks.Add(_itemFactory.CreatePathAsync(tileHolder,
                        _itemFactory.GetPositionOnMiniMap(
                            _tileMapConfig.ConvertToMiniMapCoordinate(completedMoves[index].Destination), MiniMapSizeData),
                        completedMoves[index].Move.Direction, completedMoves[index + 1].Move.Direction, token));
                }
            }

            // The loop never places a piece at the last destination; one is added here only when
            // the character's column differs from it.
            if (completedMoves.Last().Destination.Column != MapModel.CurrentPosition.Column)
            {
                var destination = completedMoves[movesCount - 1].Destination;
                var source = completedMoves[movesCount - 1].Source;

                var firstIsoDirection = GetFirstIsoDirection(destination.Row, source.Row);
                var secondIsoDirection = GetSecondIsoDirection(destination.Row, source.Row, MapModel.CurrentPosition.Column, completedMoves.Last().Destination.Column);
                tasks.Add(_itemFactory.CreatePathAsync(tileHolder,
                    _itemFactory.GetPositionOnMiniMap(_tileMapConfig.ConvertToMiniMapCoordinate(completedMoves[movesCount - 1].Destination), MiniMapSizeData),
                    firstIsoDirection, secondIsoDirection, token));
            }

            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// A row that stays the same or decreases gives SouthWest, and an increase gives NorthWest;
        /// for example, previous row 2 and current row 4 give NorthWest.
        /// </summary>
        private IsoDirection GetFirstIsoDirection(int currentRow, int previousRow)
        {
            if (currentRow - previousRow <= 0)
            {
                return IsoDirection.SouthWest;
            }
            return IsoDirection.NorthWest;
        }

        /// <summary>
        /// An unchanged row always gives SouthWest. When the row changed, a next column equal to or
        /// greater than the current one gives SouthWest, otherwise NorthEast. For example, current
        /// 3 and next 5 give 3-5 = -2, so SouthWest, while next 1 gives 2, so NorthEast.
        /// </summary>
        private IsoDirection GetSecondIsoDirection(int currentRow, int previousRow, int nextColumn, int currentColumn)
        {
            var isNextColumnLess = currentColumn - nextColumn;
            if (currentRow - previousRow != 0)
            {   
                if (isNextColumnLess <= 0)
                {
                    return IsoDirection.SouthWest;
                }
                return IsoDirection.NorthEast;
            }
            return IsoDirection.SouthWest;
        }

        private void Subscribe()
        {
            Popup.ScrollDown += OnScrollDown;
            Popup.ScrollUp += OnScrollUp;
        }

        /// <summary>
        /// Keeps the holder's X. If the character's pixel Y reaches the visible height, the map
        /// shifts up so the character's row is the last visible one. For example, tileHeight 50 and
        /// 10 visible rows give a limit of 500, and row 12 gives Y 600 and offset -(600-500+50) =
        /// -150.
        /// </summary>
        protected Vector2D GetStartPosition(Vector2D mapHolderPosition)
        {
            var characterYPosition = GetPosition(_tileMapConfig.ConvertToMiniMapCoordinate(MapModel.CurrentPosition)).Y;
            var maximumScrollValue = _tileMapConfig.MiniMapTileHeightNumber * MiniMapSizeData.TileHeight;
            if (characterYPosition >= maximumScrollValue)
            {
                return new Vector2D(mapHolderPosition.X, -(characterYPosition - maximumScrollValue + MiniMapSizeData.TileHeight));
            }
            return new Vector2D(mapHolderPosition.X, 0);
        }

        /// <summary>
        /// Tile size is the content bounds split by the configured visible columns and rows. For
        /// example, 400x500 bounds with 8 columns and 10 rows give 50x50 tiles, and the scrollbar
        /// maximum is tileHeight times WalkingHeight.
        /// </summary>
        private void SetMiniMapData(Rectangle bounds)
        {
            var tileWidth = bounds.Width / _tileMapConfig.MiniMapTileWidthNumber;
            var tileHeight = bounds.Height / _tileMapConfig.MiniMapTileHeightNumber;
            var maxScrollBarValue = tileHeight * _tileMapConfig.WalkingHeight;
            
            MiniMapSizeData = new MiniMapSizeData(tileWidth, tileHeight, maxScrollBarValue);
            MiniMapScrollData = new MiniMapScrollData(MiniMapSizeData, _tileMapConfig.MiniMapTileHeightNumber);
        }

        /// <summary>
        /// Scrolling up moves the holder down by ScrollOffset, clamped at Y 0, the top of the map.
        /// </summary>
        private void OnScrollUp()
        {
            var newPosition = Popup.MapHoledPosition + new Vector2D(0, MiniMapScrollData.ScrollOffset);
            if (newPosition.Y > 0)
            {
                newPosition.Y = 0;
            }

            SetMiniMapPosition(newPosition);
        }

        /// <summary>
        /// Scrolling down moves the holder up by ScrollOffset, clamped at -MaxScrollLength, the
        /// bottom of the map.
        /// </summary>
        private void OnScrollDown()
        {
            var newPosition = Popup.MapHoledPosition + new Vector2D(0, -MiniMapScrollData.ScrollOffset);
            if (newPosition.Y < - MiniMapScrollData.MaxScrollLength)
            {
                newPosition.Y = -MiniMapScrollData.MaxScrollLength;
            }
            
            SetMiniMapPosition(newPosition);
        }

        /// <summary>
        /// The scrollbar value is |Y| / MaxScrollLength, so 0 is the top and Y -150 with a length
        /// of 300 gives 0.5. The auto-scroll subclass also feeds every animation frame through
        /// here.
        /// </summary>
        protected void SetMiniMapPosition(Vector2D position)
        {
            Popup.SetMiniMapPosition(position);
            Popup.SetScrollBarPosition(Math.Abs(position.Y / MiniMapScrollData.MaxScrollLength));
        }
        
        /// <summary>
        /// Converts a mini-map tile index to pixels as column times tile width and row times tile
        /// height.
        /// </summary>
        private Vector2D GetPosition(TileIndex tileIndex)
        {
            return new Vector2D(tileIndex.Column * MiniMapSizeData.TileWidth, tileIndex.Row * MiniMapSizeData.TileHeight);
        }

        /// <summary>
        /// When creation was canceled, Popup is null and this returns without calling Complete.
        /// </summary>
        protected override async void OnStart()
        {
            if (Popup == null)
            {
                return;
            }
            
            await StageHolder.CurrentStage.Screen.ShowModalPopupV3Async(Popup, CancellationTokenSource.Token);
            Complete(Unit.Nothing);
        }

        protected override void OnStop() {}

        /// <summary>
        /// Cancels the shared source so any pending creation, show or scroll work using its token
        /// stops.
        /// </summary>
        protected override void OnDispose()
        {
            if (Popup != null)
            {
                Popup.ScrollDown -= OnScrollDown;
                Popup.ScrollUp -= OnScrollUp;
            }
            CancellationTokenSource.Cancel();
        }

        private void LogInfo(string message)
        {
            Log.Info(message);
        }
    }
}
