/*
 * Binds the mini-map popup scene: InitializeComponents looks up the holders, buttons, scroll
 * slider and markers by id, then wires the close and scroll buttons. Callers place tiles, items
 * and the character into the exposed holders, move the whole map by setting the map holder
 * position and show scroll progress on the slider. Scroll button clicks reach callers only as
 * ScrollUp and ScrollDown events, and any close button hides and closes the popup.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls
{
    [SlotResource("game310/slot/popups/minimap/scene.object")]
    public class Slot310MiniMapPopup: PopupV3Layout<Unit>
    {
        /// <summary>
        /// Read from the grid_bounds node each time it is accessed.
        /// </summary>
        public Rectangle ContentBounds => _gridBounds.BoundingRect;
        public ContainerNode TileHolder => _tileHolder;
        public ContainerNode ItemHolder => _itemHolder;
        public ContainerNode CharacterHoled => _characterHolder;
        /// <summary>
        /// Current map holder position, the same value SetMiniMapPosition writes.
        /// </summary>
        public Vector2D MapHoledPosition => _mapHolder.TransformModel.Position;


        public event Action ScrollDown;
        public event Action ScrollUp;

        private ControlNode _node;
        
        private IEnumerable<ButtonNode> _closeBtnList;
        private ContainerNode _tileHolder;
        private ContainerNode _itemHolder;
        private ContainerNode _characterHolder;
        private ContainerNode _mapHolder;
        private ContainerNode _gridBounds;
        private ControlNode _startPosition;
        private ButtonNode _scrollDownButton;
        private ButtonNode _scrollUpButton;
        private ProgressBarNode _progressBarNode;

        public void SetMiniMapPosition(Vector2D position)
        {
            _mapHolder.TransformModel.Position = position;
        }

        public void SetScrollBarPosition(float normalizedPosition)
        {
            // Written straight into the slider's numeric value with no clamping, so callers pass
            // an already normalized value.
            _progressBarNode.Numeric.Value = normalizedPosition;
        }

        public Slot310MiniMapPopup(ContainerNode node) : base(node)
        {
        }
        
        /// <summary>
        /// Must run after the lookups in InitializeComponents, because it attaches handlers to the
        /// nodes found there.
        /// </summary>
        private void Subscribe()
        {
            // Every node with id closeBtn gets Hide, so the popup can have several close buttons.
            foreach (ButtonNode button in _closeBtnList)
            {
                button.Clicked += Hide;
            }
            
            _scrollDownButton.Clicked += OnScrollDownClick;
            
            _scrollUpButton.Clicked += OnScrollUpClick;
        }

        public void Hide()
        {
            // Posts the hide event to the popup's root node before Close.
            _node.PostStateMachineEvent("hide");
            Close();
        }

        public void EnableStartPosition(bool enable)
        {
            // Posts start when enabled and dis otherwise to the start position marker.
            _startPosition.PostStateMachineEvent(enable ? "start" : "dis");
        }
        
        private void OnScrollDownClick()
        {
            ScrollDown?.Invoke();
        }
        
        private void OnScrollUpClick()
        {
            ScrollUp?.Invoke();
        }

        protected override void InitializeComponents()
        {
            _tileHolder = _sceneObject.FindById<ContainerNode>("tile_holder");
            _itemHolder = _sceneObject.FindById<ContainerNode>("item_holder");
            _characterHolder = _sceneObject.FindById<ContainerNode>("character_holder");
            _mapHolder = _sceneObject.FindById<ContainerNode>("map_holder");
            _closeBtnList = _sceneObject.FindAllById<ButtonNode>("closeBtn");
            _scrollDownButton = _sceneObject.FindById<ButtonNode>("scroll_down");
            _scrollUpButton = _sceneObject.FindById<ButtonNode>("scroll_up");
            _progressBarNode = _sceneObject.FindById<ProgressBarNode>("scroll_slider");
            _gridBounds = _sceneObject.FindById<ContainerNode>("grid_bounds");
            _startPosition = _sceneObject.FindById<ControlNode>("start_position");
            // The scene object is cast to ControlNode so Hide can post state machine events to the
            // root.
            _node = (ControlNode)_sceneObject;
            // Called last, once every node it uses has been found.
            Subscribe();
        }
    }
}
