/*
 * Free-spins counter bound to the loaded free-spins scene. ConnectScene finds the panel and its
 * text node, while DisconnectScene and Dispose clear both references. SetCurrentCounter fires the
 * panel's win event and writes the count. The state, total and hide members do nothing, so only
 * the current count is ever shown.
 */
using System;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.ConnectibleScene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Counter
{
    public class Slot310Counter : ISlot290Counter, IDisposable, IConnectibleSceneController
    {
        private const string FsWinEventName = "win";
        private const string FsCounterId = "fs_txt";
        private const string FsPanelId = "fs_panel";

        private BitmapTextNode _fsCounterNode;
        private ContainerNode _fsPanel;

        public void ConnectScene(ContainerNode scene)
        {
            _fsPanel = scene.FindById<ContainerNode>(FsPanelId);
            _fsCounterNode = _fsPanel.FindById<BitmapTextNode>(FsCounterId);
        }

        public void DisconnectScene(ContainerNode scene)
        {
            _fsPanel = null;
            _fsCounterNode = null;
        }

        public void FreeSpinsState()
        {
        }

        public void ReSpinsState()
        {
        }

        public void SetCurrentCounter(int count)
        {
            // Both fields are null-checked, so calls made while no scene is connected are ignored.
            _fsPanel?.PostStateMachineEvent(FsWinEventName);

            if (_fsCounterNode != null)
            {
                // Single digits get a leading zero: 7 becomes "07", while 12 stays "12".
                _fsCounterNode.TextLineRenderer.Text = (count > 9 ? "" : "0") + count;
            }
        }


        public void SetTotalCounter(int count)
        {
            // No total counter
        }

        public void Hide()
        {
        }

        public void Dispose()
        {
            _fsPanel = null;
            _fsCounterNode = null;
        }
    }
}
