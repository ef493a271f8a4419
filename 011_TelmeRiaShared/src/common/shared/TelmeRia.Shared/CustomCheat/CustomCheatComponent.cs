/*
 * Provides a debug cheat panel that a long touch on the slot's touch area toggles open and closed.
 * The first toggle builds the UI: it loads saved reel configs, keeps those whose type and shape
 * fit this slot, and builds an all icons grid, a grid for the active config and the bottom strip
 * of configs. Strip events and grid clicks update a CustomCheatConfig that holds every config and
 * the active index, and they keep the grids in step. Opening deactivates the game scene and
 * broadcasts the state. Closing hands the active reels to the cheat applier and saves all configs,
 * unsupported ones included, under one storage key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.CustomCheat.Applier;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.SlotCommon;
using ContentSystem;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Monosyne.Zip;
using ReelsEngine;
using Slots.Common;
using Slots.Common.DeviceInfo;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer.Cheats;
using XLog;
using GameOrientation = Slots.Common.Screen.GameOrientation;

namespace TelmeRia.Slot.CustomCheat
{
    /// <summary>
    /// Most UI is built lazily on the first long touch, so most fields stay null until then and the
    /// cleanup methods check for that.
    /// </summary>
    internal class CustomCheatComponent : SlotComponent, IRunnerComponent
    {
        private const string CUSTOM_CHEAT_INFO = "CustomCheat";

        private readonly ICustomReelsCheatApplier _reelsCheatApplier;
        private readonly IGraphicsSlotParams _graphicsSlotParams;
        private readonly IKeyValueStorage _storage;
        private readonly IUiControlFactory _controlFactory;
        private readonly IContentProvider _contentProvider;
        private readonly IGameSession _gameSession;
        private readonly ITouchAreaProvider _touchAreaProvider;

        /// <summary>
        /// Stored configs that don't match this slot are kept here only so closing the panel saves
        /// them back instead of losing them.
        /// </summary>
        private readonly List<CheatConfigDto> _unSupportedConfigDtos = new List<CheatConfigDto>();

        private ZipArchive _assetsZipFile;

        private CheatPanelUiControl _cheatScene;
        private bool _isActive;
        private CustomCheatGrid _allIconsGrid;
        private CustomCheatGrid _currentConfigGrid;
        private CheatIconInfo _changeCheatIconInfo;
        private CustomCheatEventFilter _eventFilter;
        private CustomCheatBottomPanel _bottomPanel;
        private int _columnsCount;
        private int _rowsCount;
        private ContentNode _contentNode;
        private CustomCheatConfig _cheatConfigs;

        /// <summary>
        /// Live reels of the last spin; code that keeps or edits reel values uses ViewReelsCopy
        /// instead.
        /// </summary>
        private List<List<int>> ViewReels
        {
            get { return SpinResult.viewReels; }
        }

        public CustomCheatComponent(
            ICustomReelsCheatApplier reelsCheatApplier, 
            IGraphicsSlotParams graphicsSlotParams, 
            IKeyValueStorage storage, 
            IUiControlFactory controlFactory, 
            IContentProvider contentProvider,
            IGameSession gameSession,
            ITouchAreaProvider touchAreaProvider)
        {
            _reelsCheatApplier = reelsCheatApplier;
            _graphicsSlotParams = graphicsSlotParams;
            _storage = storage;
            _controlFactory = controlFactory;
            _contentProvider = contentProvider;
            _gameSession = gameSession;
            _touchAreaProvider = touchAreaProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            _touchAreaProvider.TouchArea.LongTouch += CheatAreaOnLongTouch;
        }

        /// <summary>
        /// Gives the bottom strip a fresh copy of each spin's reels, so a newly added config starts
        /// from the latest result.
        /// </summary>
        public void Run(Awaiter<bool> awaiter)
        {
            _bottomPanel?.ViewReelsUpdate(ViewReelsCopy);
        }

        /// <summary>
        /// Copies each inner list too, so editing a config never changes the spin result it was
        /// taken from.
        /// </summary>
        private List<List<int>> ViewReelsCopy
        {
            get
            {
                var result = ViewReels;
                var dest = new List<List<int>>(result.Count);
                dest.AddRange(result.Select(reelIcons => new List<int>(reelIcons)));
                return dest;
            }
        }

        private void Create()
        {
            // The scene is placed at the screen's width and height.
            var planes = MachineEnvironment.Game.RenderContext.DeviceContext.ProjectionState.Description.Planes;
            var rectangle = RectangleF.ToRectangle(planes);
            var iconModel = MachineEnvironment.IconModel;
            _cheatScene = _controlFactory.CreateAndInitialize<CheatPanelUiControl>();
            _cheatScene.DrawOrder = Int32.MaxValue;
            _cheatScene.DrawOrder = Int32.MaxValue;
            MachineEnvironment.GameScene.AddChild(_cheatScene);
            MachineEnvironment.Tickable.AddChild(_cheatScene);
            _cheatScene.TransformModel.Position = new Vector2D(rectangle.Width, rectangle.Height);
            _cheatScene.NoIcon.SetVisibility(false);
            _cheatScene.AllIconsButton.Clicked += OnAllIconsButtonClicked;
            _cheatScene.CurrentCheatButton.Clicked += OnCurrentCheatButtonClicked;
            _cheatScene.CurrentCheatButton.Checked = true;

            // Counts are read before configs are loaded because IsValidConfigForCurrentSlot
            // compares stored configs against them.
            _columnsCount = ViewReels[0].Count;
            _rowsCount = ViewReels.Count;
            _contentNode = _contentProvider.Get("SlotCheatPanel/CustomCheat");

            _allIconsGrid = new CustomCheatAllIconsGrid(_contentNode, _cheatScene.IconsHolder, iconModel, _columnsCount, _rowsCount);
            _allIconsGrid.Create();
            _allIconsGrid.Clicked += OnAllIconsGridClicked;

            _currentConfigGrid = new CustomCheatGrid(_contentNode, _cheatScene.CheatHolder, iconModel, _columnsCount, _rowsCount);
            _currentConfigGrid.Create();
            _currentConfigGrid.Clicked += OnCurrentConfigGridClicked;

            _eventFilter = new CustomCheatEventFilter(_cheatScene);

            _cheatConfigs = new CustomCheatConfig();
            if (_storage.ContainsByType<List<CheatConfigDto>>(CUSTOM_CHEAT_INFO))
            {
                var allConfigs = _storage.Get<List<CheatConfigDto>>(CUSTOM_CHEAT_INFO);
                // A stored null or empty list is treated as no configs.
                if (allConfigs.IsNullOrEmpty())
                {
                    allConfigs = new List<CheatConfigDto>();
                }
                
                foreach (var config in allConfigs)
                {
                    // A config with null reels is neither loaded nor kept, so the next save drops
                    // it.
                    if (IsValidConfigForCurrentSlot(config))
                    {
                        _cheatConfigs.AddConfig(config.ViewReels, config.Type, config.Name);
                    }
                    else if(config.ViewReels != null)
                    {
                        _unSupportedConfigDtos.Add(config);
                    }
                }
            }

            // Guarantees at least one config, which the bottom panel and ActiveViewReels both rely
            // on.
            if (_cheatConfigs.AllConfigs.Count == 0)
            {
                _cheatConfigs.AddConfig(ViewReelsCopy);
            }
            var reelLine = _cheatConfigs.ActiveViewReels.ToReelLine(_columnsCount);

            // One icon per cell, indexed column first in reelLine, with the column and row passed
            // to CheatIconInfo.
            for (var i = 0; i < _rowsCount; i++)
            {
                for (var j = 0; j < _columnsCount; j++)
                {
                    _currentConfigGrid.CreateIcon(new CheatIconInfo(reelLine[j][i], j, i));
                }
            }

            _bottomPanel = new CustomCheatBottomPanel(
                _cheatScene,
                () => _controlFactory.CreateAndInitialize<CheatItemUiControl>());
            _bottomPanel.Create(ViewReelsCopy, _cheatConfigs.AllConfigs);
            _bottomPanel.AddPanel += OnAddPanel;
            _bottomPanel.RemovePanel += OnRemovePanel;
            _bottomPanel.ChangedPanel += OnChangedPanel;
            // The Spins button closes the panel through the same toggle, so it also applies and
            // saves the configs.
            _bottomPanel.Spins += CheatAreaOnLongTouch;
            
            _cheatScene.SetVisibility(false);
            // In vertical orientation only the width is scaled, to 0.65.
            if (_graphicsSlotParams.InitialSlotOrientation == GameOrientation.Vertical)
            {
                _cheatScene.TransformModel.Scale = new Vector2D(0.65f, 1f);
            }
        }

        private void OnAllIconsButtonClicked()
        {
            _cheatScene.IconsPlaceholder_AllIcons();
            _cheatScene.CurrentCheatButton.Checked = false;
            _cheatScene.AllIconsButton.Checked = true;
        }

        private void OnCurrentCheatButtonClicked()
        {
            _cheatScene.IconsPlaceholder_CurrentCheat();
            _cheatScene.AllIconsButton.Checked = false;
            _cheatScene.CurrentCheatButton.Checked = true;
        }

        /// <summary>
        /// Remembers which cell was picked, then shows the all icons grid so the next click there
        /// chooses its new icon.
        /// </summary>
        private void OnCurrentConfigGridClicked(CheatIconInfo info)
        {
            _changeCheatIconInfo = info;
            OnAllIconsButtonClicked();
        }

        /// <summary>
        /// Applies the chosen icon to the remembered cell in the grid and in the active config,
        /// refreshes the active strip item's text, then returns to the current cheat view.
        /// </summary>
        private void OnAllIconsGridClicked(CheatIconInfo info)
        {
            var drawIndex = info.DrawIndex;
            _changeCheatIconInfo.DrawIndex = drawIndex;
            _currentConfigGrid.ChangeIcon(_changeCheatIconInfo);
            _cheatConfigs.ChangeValue(drawIndex, _changeCheatIconInfo.Row, _changeCheatIconInfo.Column);
            _bottomPanel.CurrentCheatUpdate(_cheatConfigs.ActiveViewReels);
            OnCurrentCheatButtonClicked();
        }

        private void OnChangedPanel(int configIndex)
        {
            _cheatConfigs.SetActiveConfig(configIndex);
            _currentConfigGrid.UpdateAll(_cheatConfigs.ActiveViewReels);
            OnCurrentCheatButtonClicked();
        }

        /// <summary>
        /// RemoveConfig makes the last config active, which matches the strip selecting its last
        /// item after a removal.
        /// </summary>
        private void OnRemovePanel(int configIndex)
        {
            _cheatConfigs.RemoveConfig(configIndex);
            _currentConfigGrid.UpdateAll(_cheatConfigs.ActiveViewReels);
            OnCurrentCheatButtonClicked();
        }

        /// <summary>
        /// AddPanel fires before the strip creates its item, so the new config is appended and made
        /// active first and the indexes stay aligned.
        /// </summary>
        private void OnAddPanel()
        {
            _cheatConfigs.AddConfig(ViewReelsCopy);
            _cheatConfigs.SetActiveConfig(_cheatConfigs.AllConfigs.Count - 1);
            _currentConfigGrid.UpdateAll(_cheatConfigs.ActiveViewReels);
            OnCurrentCheatButtonClicked();
        }

        /// <summary>
        /// Each call flips between open and closed; the first call builds the UI.
        /// </summary>
        protected void CheatAreaOnLongTouch()
        {
            if (_cheatScene == null)
            {
                Create();
            }

            // Returns early if Create left no scene.
            if (_cheatScene == null)
            {
                return;
            }

            _isActive = !_isActive;
            // The game scene is inactive while the panel is open, so input and updates go to the
            // panel.
            MachineEnvironment.GameScene.Active = !_isActive;
            _cheatScene.SetVisibility(_isActive);
            MachineEnvironment.EventAggregator.SendMessageAsync(new Events.ReelsEvents.CustomCheat
            {
                IsActive = _isActive,
                CheatReels = _cheatConfigs.ActiveViewReels
            });
            _eventFilter.Enable = _isActive;

            // Only on close: the active reels are applied and every config is saved, unsupported
            // ones appended after the supported ones.
            if (!_isActive)
            {
                UpdateCheatConfig();
                var allConfigs = new List<CheatConfigDto>(_cheatConfigs.AllConfigs);
                if (_unSupportedConfigDtos.Count > 0)
                {
                    allConfigs.AddRange(_unSupportedConfigDtos);
                }
                _storage.Put(CUSTOM_CHEAT_INFO, allConfigs);
            }
        }

        private void UpdateCheatConfig()
        {
            var customReels = _cheatConfigs.ActiveViewReels;
            _reelsCheatApplier.Apply(customReels);
        }

        /// <summary>
        /// Accepts only custom reels configs whose reel count and first inner list length match the
        /// current spin.
        /// </summary>
        private bool IsValidConfigForCurrentSlot(CheatConfigDto dto)
        {
            return dto.Type == ApiRequest.Cheat.CustomReelsCheat
                   && dto.ViewReels != null
                   && dto.ViewReels.Count == _rowsCount
                   && dto.ViewReels[0].Count == _columnsCount;
        }

        /// <summary>
        /// The bottom panel exists only after the first toggle, so its handlers are removed only if
        /// it was created.
        /// </summary>
        public override void Unsubscribe()
        {
            _touchAreaProvider.TouchArea.LongTouch -= CheatAreaOnLongTouch;
            if (_bottomPanel != null)
            {
                _bottomPanel.AddPanel -= OnAddPanel;
                _bottomPanel.RemovePanel -= OnRemovePanel;
                _bottomPanel.ChangedPanel -= OnChangedPanel;
                _bottomPanel.Spins -= CheatAreaOnLongTouch;
            }
        }

        public override void Dispose()
        {
            _allIconsGrid?.Dispose();
            _currentConfigGrid?.Dispose();
            _cheatScene?.Dispose();
            _contentNode?.Dispose();
            _assetsZipFile?.Release();
        }
    }

    /// <summary>
    /// Holds every config plus the index of the active one; ActiveIndex starts at 0 and
    /// ActiveViewReels reads the list directly, so it needs at least one config.
    /// </summary>
    internal class CustomCheatConfig
    {
        private readonly List<CheatConfigDto> _allConfigs = new List<CheatConfigDto>();

        public int ActiveIndex { get; private set; }

        public List<List<int>> ActiveViewReels => _allConfigs[ActiveIndex].ViewReels;

        public List<CheatConfigDto> AllConfigs => _allConfigs;

        public ApiRequest.Cheat CheatType => _allConfigs[ActiveIndex].Type;
        
        /// <summary>
        /// Drops all configs of other cheat types; each removal resets the active index to 0.
        /// </summary>
        public void RemoveSpecificConfigsForSlot()
        {
            foreach (var arrayConfig in _allConfigs.ToArray().Where(arrayConfig => arrayConfig.Type != ApiRequest.Cheat.CustomReelsCheat))
            {
                _allConfigs.Remove(arrayConfig);
                ActiveIndex = 0;
            }
        }

        public void SetActiveConfig(int index)
        {
            ActiveIndex = index;
        }

        /// <summary>
        /// Writes into the active config's reels in place, so the strip text and a later Apply both
        /// see the change.
        /// </summary>
        public void ChangeValue(int value, int column, int row)
        {
            ActiveViewReels[column][row] = value;
        }

        public void AddConfig(List<List<int>> configValue, ApiRequest.Cheat type = ApiRequest.Cheat.CustomReelsCheat, string name = "")
        {
            _allConfigs.Add(new CheatConfigDto
            {
                ViewReels = configValue,
                Type = type,
                Name = name
            });
        }

        /// <summary>
        /// After removal the last remaining config becomes active, e.g. removing index 1 of 3
        /// leaves 2 configs and activates index 1.
        /// </summary>
        public void RemoveConfig(int index)
        {
            var customCheatConfig = _allConfigs[index];
            _allConfigs.Remove(customCheatConfig);
            SetActiveConfig(_allConfigs.Count - 1);
        }
    }

    /// <summary>
    /// The shape saved under one storage key; ViewReels may be null in stored data and is checked
    /// for that on load.
    /// </summary>
    public class CheatConfigDto
    {
        public List<List<int>> ViewReels { get; set; }

        public ApiRequest.Cheat Type { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// An event filter on the cheat scene that is added while the panel opens and removed when it
    /// closes.
    /// </summary>
    internal class CustomCheatEventFilter : AbstractEventFilter
    {
        private readonly ContainerNode _scene;

        public CustomCheatEventFilter(ContainerNode scene)
        {
            _scene = scene;
        }

        /// <summary>
        /// Takes itself off the scene's filter list at the first event it receives, so it acts on
        /// one event per time it is enabled.
        /// </summary>
        public override bool FilterEvent(IEventListener listener, Event e)
        {
            _scene.EventFilters.Remove(this);
            return true;
        }

        public bool Enable
        {
            set
            {
                if (value)
                {
                    _scene.EventFilters.Add(this);
                }
                else
                {
                    _scene.EventFilters.Remove(this);
                }
            }
        }
    }
}
