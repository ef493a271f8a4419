/*
 * Start-free-spins popup with five selection buttons and a "mystery" reveal animation. Buttons
 * btn_0 to btn_4 are found in InitializeComponents and subscribed in OnInitialize. A press
 * translates the button index into a selection id through _selectionMap, raises SelectionPressed
 * and disables every button. Loop control works the reverse way, from selection id back to button
 * index. The mystery animation first posts ways, reels and free-spin states into both the visible
 * and hidden containers, then plays "anim".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot384.FreeSpins
{
    public class Slot384StartFreeSpinsPopup : StartFreeSpinsPopup
    {
        #region ConstStrings

        private const string SelectionId = "selection_{0}";
        private const string WaysStateId = "ways_{0}";
        private const string ReelsStateId = "reels_{0}";
        private const string FsStateId = "fs_{0}";
        private const string MysteryContainerId = "mystery";
        private const string ReelsContainerId = "value_reels";
        private const string WaysContainerId = "value_ways";
        private const string FsContainerId = "value_fs";
        private const string MysteryHideContainerId = "mystery_hide";
        private const string ReelsHideContainerId = "value_reels_hide";
        private const string WaysHideContainerId = "value_ways_hide";
        private const string FsHideContainerId = "value_fs_hide";

        #endregion

        private List<ButtonNode> _selectionButtons;
        public event Action<int> SelectionPressed;

        /// <summary>
        /// Button index to selection id; reverse lookups search the values, so id 4 resolves to
        /// button 2 and child "selection_2".
        /// </summary>
        private readonly Dictionary<int, int> _selectionMap = new Dictionary<int, int>
        {
            { 0, 0 },
            { 1, 1 },
            { 2, 4 },
            { 3, 2 },
            { 4, 3 }
        };

        /// <summary>
        /// Free-spin count to fs state index, e.g. 10 spins posts "fs_1". Counts not listed here
        /// post no fs state.
        /// </summary>
        private readonly Dictionary<int, int> _freeSpinsToStateMap = new Dictionary<int, int>
        {
           { 3, 3},
           { 5, 2},
           { 10, 1},
           { 15, 0}
        };

        #region Constructors

        public Slot384StartFreeSpinsPopup(ContainerNode node)
            : base(node)
        {
        }

        #endregion

        #region Api

        #region System

        public override bool OnNavigateBack()
        {
            return false;
        }

        /// <summary>
        /// First throws InvalidOperationException for a selection id outside 0 to 4; a missing
        /// child node is skipped through the null checks.
        /// </summary>
        public void StopSelectionLoop(int selectionId)
        {
            var selectionControlNode = GetSelectionButton(selectionId)
                ?.FindById<ControlNode>(string.Format(SelectionId, _selectionMap.First(x => x.Value == selectionId).Key));
            selectionControlNode?.PostStateMachineEvent("stop");
        }

        public void PlaySelectionLoop(int selectionId)
        {
            var selectionControlNode = GetSelectionButton(selectionId)
                ?.FindById<ControlNode>(string.Format(SelectionId, _selectionMap.First(x => x.Value == selectionId).Key));

            selectionControlNode?.PostStateMachineEvent("play");
        }

        #endregion
        #endregion

        #region Overrides of FreeSpinPopup

        protected override void InitializeComponents()
        {
            _selectionButtons = new List<ButtonNode>();
            // Exactly five buttons, matching the five keys of _selectionMap.
            for (var i = 0; i < 5; i++)
            {
                _selectionButtons.Add(_sceneObject.FindById<ButtonNode>($"btn_{i}"));
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // Each lambda captures its own button, so a press reports which button fired.
            _selectionButtons.ForEach(b => b.Clicked += () => OnSelectionButtonPressed(b));
        }

        #endregion

        private void OnSelectionButtonPressed(ButtonNode buttonNode)
        {
            // An index not in the map (IndexOf returns -1 for an unknown node) falls back to
            // selection id 0.
            var selectionId = _selectionMap.TryGetValue(_selectionButtons.IndexOf(buttonNode), out var result) ? result : 0;
            SelectionPressed?.Invoke(selectionId);
            // Disabling every button after the first press blocks a second selection.
            DisableButtons();
        }

        private void DisableButtons()
        {
            _selectionButtons.ForEach(b => b.Disabled = true);
        }

        private ButtonNode GetSelectionButton(int selectionId)
        {
            return _selectionButtons[_selectionMap.First(x => x.Value == selectionId).Key];
        }

        /// <summary>
        /// Both container sets get the same values before the animation, so the visible and hidden
        /// layers show matching results. The returned task completes with the "anim" state-machine
        /// event on the mystery container.
        /// </summary>
        public Task PlayMysterySelectionAnimationAsync(CancellationToken token, int freeSpinModeId, int freeSpinsCount)
        {
            SetupSelectionValues(freeSpinModeId, freeSpinsCount, MysteryContainerId,
                WaysContainerId, ReelsContainerId, FsContainerId);
            SetupSelectionValues(freeSpinModeId, freeSpinsCount, MysteryHideContainerId,
                WaysHideContainerId, ReelsHideContainerId, FsHideContainerId);

            var containerNode = _sceneObject.FindById<ControlNode>(MysteryContainerId);

            return containerNode.PostStateMachineEventAsync("anim", token);
        }

        private void SetupSelectionValues(int freeSpinModeId, int freeSpinsCount,
            string mysteryId, string waysId, string reelsId, string fsId)
        {
            var node = _sceneObject.FindById<ContainerNode>(mysteryId);
            var waysNode = node.FindById<ControlNode>(waysId);
            var reelsNode = node.FindById<ControlNode>(reelsId);
            var fsNode = node.FindById<ControlNode>(fsId);
            // Mode id 2 posts "ways_2" and "reels_2"; the mode id is used directly as a state
            // suffix.
            waysNode.PostStateMachineEvent(string.Format(WaysStateId, freeSpinModeId));
            reelsNode.PostStateMachineEvent(string.Format(ReelsStateId, freeSpinModeId));

            if (_freeSpinsToStateMap.TryGetValue(freeSpinsCount, out var fsValue))
            {
                fsNode.PostStateMachineEvent(string.Format(FsStateId, fsValue));
            }
        }
    }
}
