/*
 * Runs the strip of saved cheat configs shown along the bottom of the cheat panel: one checkbox
 * item per config, laid out left to right inside a horizontal scroll area, each showing that
 * config's reel numbers as text. Create must run first; it wires the Add, Remove and Spins
 * buttons, sizes the strip and builds one item per config. The item list stays index-aligned with
 * the component's config list. Each user action raises AddPanel, RemovePanel, ChangedPanel or
 * Spins so the owner can keep its own data in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.SlotUi.Footer.Cheats;

namespace TelmeRia.Slot.CustomCheat
{
    /// <summary>
    /// Items in _panels are kept in the same order as the owner's config list, so an index into
    /// _panels also names a config.
    /// </summary>
    internal class CustomCheatBottomPanel
    {
        /// <summary>
        /// Raised before the new item is created, so the owner's list grows first and the new
        /// item's index matches its new config.
        /// </summary>
        public Action AddPanel;
        public Action Spins;
        /// <summary>
        /// Receives the index the removed item had before removal.
        /// </summary>
        public Action<int> RemovePanel;
        public Action<int> ChangedPanel;

        private readonly ControlNode _rootScene;
        private readonly Func<CheatItemUiControl> _cheatItemFunc;
        private readonly List<CheatItemUiControl> _panels = new List<CheatItemUiControl>();
        private readonly Game _game;
        private ScrollAreaNode _scrollArea;
        private CheatItemUiControl _activePanel;
        private ButtonNode _removeBtn;
        private ButtonNode _addBtn;
        private ButtonNode _spinsBtn;
        /// <summary>
        /// Reel values used to fill a newly added item; replaced by ViewReelsUpdate after each
        /// spin.
        /// </summary>
        private List<List<int>> _viewReels;

        public CustomCheatBottomPanel(ControlNode rootScene, Func<CheatItemUiControl> cheatItemFunc)
        {
            _rootScene = rootScene;
            _cheatItemFunc = cheatItemFunc;
            _game = rootScene.Game;
        }

        /// <summary>
        /// The setter unchecks the previous item before checking the new one, so it needs
        /// _activePanel to be non-null; Create assigns the field directly for that reason.
        /// </summary>
        private CheatItemUiControl ActivePanel
        {
            get { return _activePanel; }
            set
            {
                _activePanel.CheckBox.Checked = false;
                _activePanel = value;
                _activePanel.CheckBox.Checked = true;
            }
        }

        /// <summary>
        /// Sizes the strip to fill the screen width left of the navigation controls and ends at
        /// their left edge, e.g. a 1280 wide screen with 200 wide controls at X 1080 gives a strip
        /// 1080 wide at X 0.
        /// </summary>
        public void Create(List<List<int>> viewReels, List<CheatConfigDto> configs)
        {
            _addBtn = _rootScene.BfSearch<ButtonNode>("AddBtn");
            _removeBtn = _rootScene.BfSearch<ButtonNode>("RemoveBtn");
            _spinsBtn = _rootScene.BfSearch<ButtonNode>("SpinsBtn");
            _addBtn.Clicked += AddBtnOnClicked;
            _removeBtn.Clicked += OnRemoveBtnClicked;
            _spinsBtn.Clicked += SpinsBtnClicked;

            var planes = _game.RenderContext.DeviceContext.ProjectionState.Description.Planes;
            var rectangle = RectangleF.ToRectangle(planes);
            var cheatsPanel = _rootScene.BfSearch<ContainerNode>("cheatsPanel");
            var navigationContorls = _rootScene.BfSearch<AbstractNode>("navigationContorls");
            var labelPos = navigationContorls.TransformModel.Position;
            cheatsPanel.BoundingRect = new Rectangle(new Size(rectangle.Width - navigationContorls.BoundingRect.Width, cheatsPanel.BoundingRect.Height));
            cheatsPanel.TransformModel.Position = new Vector2D(labelPos.X - cheatsPanel.BoundingRect.Width, cheatsPanel.TransformModel.Position.Y);
            _scrollArea = new ScrollAreaNode(_game, Size.Empty, 0)
            {
                TouchableArea = cheatsPanel.BoundingRect
            };
            cheatsPanel.AddChild(_scrollArea);

            for (var i = 0; i < configs.Count; i++)
            {
                var config = configs[i].ViewReels;
                CreatePanel(config);
            }

            // Needs at least one config; the component adds one from the current spin when none
            // are stored.
            _activePanel = _panels[0];
            _activePanel.Checked = true;
            // With one item left, Remove is disabled so the strip never becomes empty.
            if (_panels.Count <= 1)
            {
                SetActiveRemoveButton(false);
            }

            ViewReelsUpdate(viewReels);
        }

        public void ViewReelsUpdate(List<List<int>> viewReels)
        {
            _viewReels = viewReels;
        }

        public void CurrentCheatUpdate(List<List<int>> currentConfig)
        {
            SetInfo(ActivePanel.CheckBox, currentConfig);
        }

        /// <summary>
        /// Each new item sits just right of the last one, and the content width is set to its right
        /// edge, e.g. 150 wide items put the third at X 300 and make the content 450 wide.
        /// </summary>
        private CheatItemUiControl CreatePanel(List<List<int>> currentConfig)
        {
            var currentPanel = _cheatItemFunc();
            // The handler captures this item, so selection resolves to the item itself rather than
            // to an index that removals could shift.
            currentPanel.CheckBox.TouchEvent += (a, b) => { OnConfigSelected(currentPanel); };
            SetInfo(currentPanel.CheckBox, currentConfig);

            if (_panels.Count > 0)
            {
                var lastItem = _panels.Last();
                currentPanel.TransformModel.Position = lastItem.TransformModel.Position +
                                                       new Vector2D(lastItem.BoundingRect.Width, 0);
            }

            _scrollArea.AddContent(currentPanel);
            _scrollArea.ContentSize = new Size(
                (int)(currentPanel.TransformModel.Position.X + currentPanel.BoundingRect.Width),
                (int)(currentPanel.BoundingRect.Height * 0.5));

            _panels.Add(currentPanel);
            return currentPanel;
        }

        /// <summary>
        /// Writes the config as text: values within one inner list joined by dots, inner lists on
        /// separate lines, e.g. [[1,2],[3,4]] becomes "1.2" and "3.4" on two lines; an empty config
        /// gives empty text.
        /// </summary>
        private static void SetInfo(CheckBoxNode currentPanel, List<List<int>> currentConfig)
        {
            var textNode = currentPanel.BfSearch<MultilineBitmapTextNode>("MixTxt");
            var sb = new StringBuilder();
            for (var i = 0; i < currentConfig.Count; i++)
            {
                for (var j = 0; j < currentConfig[i].Count; j++)
                {
                    sb.Append(currentConfig[i][j]);
                    if (j + 1 < currentConfig[i].Count)
                    {
                        sb.Append(".");
                    }
                }

                if (i + 1 < currentConfig.Count)
                {
                    sb.Append(Environment.NewLine);
                }
            }

            textNode.TextRenderer.Text = sb.ToString();
        }

        private void AddBtnOnClicked()
        {
            AddPanel?.Invoke();
            ActivePanel = CreatePanel(_viewReels);
            SetActiveRemoveButton(true);
            // Scrolls to the end so the new item, always the last one, is visible.
            _scrollArea.ScrollTo(new Vector2D(_scrollArea.ContentSize.Width, 0));
        }

        private void SpinsBtnClicked()
        {
            Spins?.Invoke();
        }

        private void OnConfigSelected(CheatItemUiControl selectedCheckBox)
        {
            // Touching the already active checkbox would toggle it off, so it is checked again and
            // no change is reported.
            if (selectedCheckBox.Equals(ActivePanel))
            {
                ActivePanel.CheckBox.Checked = true;
                return;
            }

            ActivePanel = selectedCheckBox;
            // The index is looked up after the switch, so the owner receives the position of the
            // newly selected item.
            ChangedPanel?.Invoke(_panels.IndexOf(_activePanel));
        }

        private void OnRemoveBtnClicked()
        {
            // The index is captured before removal because the owner removes its config by the
            // same position.
            var removingElementIndex = _panels.IndexOf(ActivePanel);
            var currentActivePanel = ActivePanel;
            _panels.Remove(currentActivePanel);
            _scrollArea.RemoveContent(currentActivePanel, ComponentRemoveMode.Destroy);
            // Re-lays the remaining items from X 0 at one item width apart to close the gap the
            // removed item left.
            for (var i = 0; i < _panels.Count; i++)
            {
                _panels[i].TransformModel.Position = new Vector2D(_panels[i].BoundingRect.Width * i, 0);
            }

            // The last item becomes active, matching the owner's config list, which also activates
            // its last entry after a removal.
            ActivePanel = _panels.Last();
            _scrollArea.ContentSize = new Size(
                (int)(ActivePanel.TransformModel.Position.X + ActivePanel.BoundingRect.Width),
                (int)(ActivePanel.BoundingRect.Height * 0.5));

            if (_panels.Count == 1)
            {
                SetActiveRemoveButton(false);
            }

            _scrollArea.ScrollTo(new Vector2D(_scrollArea.ContentSize.Width, 0));

            RemovePanel?.Invoke(removingElementIndex);
        }
        
        /// <summary>
        /// The state machine event changes the button's look, while Disabled blocks clicks; both
        /// are set so the two agree.
        /// </summary>
        private void SetActiveRemoveButton(bool enable)
        {
            _removeBtn.PostStateMachineEvent(enable ? "up" : "dis");
            _removeBtn.Disabled = !enable;
        }
    }
}
