/*
 * Drives the locked-row scene nodes from the locked-row list in the latest spin response, or from
 * the start-game response when the spin response has none. Locked rows get their counters updated,
 * and the other rows are hidden or unlocked.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers
{
    public class Slot390LockedRowsController
    {
        private const int MinRowId = 5;
        private const int MaxRowId = 8;
        private const string RowId = "row_{0}";
        private const string TopWheelId = "top_wheel";
        private const string RowCounterId = "row_counter";
        
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        private List<Lazy<ControlNode>> _lockedRows;

        public Slot390LockedRowsController(
            IResponseProvider<Slot390StartGameModel> startGameResponseProvider,
            IResponseProvider<Slot390MaasSpinModel> responseProvider, ISlotSceneProvider sceneProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _sceneProvider = sceneProvider;
            InitializeLockedRows();
        }
        
        /// <summary>
        /// Builds the lookups in reverse order: index 0 is row_8, followed by row_7, row_6 and
        /// row_5, and index 4 is top_wheel. Entry i of the response's locked-row list is matched to
        /// index i here. Each lookup is lazy, so the scene is searched only on first use.
        /// </summary>
        private void InitializeLockedRows()
        {                                           
        	_lockedRows = new List<Lazy<ControlNode>>();

        	for (var i = MaxRowId; i >= MinRowId; i--)
        	{
                var rowId = string.Format(RowId, i);
				
                _lockedRows.Add(new Lazy<ControlNode>(() => _sceneProvider.SlotScene.FindById<ControlNode>(rowId)));
            }
        	_lockedRows.Add(new Lazy<ControlNode>(() => _sceneProvider.SlotScene.FindById<ControlNode>(TopWheelId)));
        }

        /// <summary>
        /// Returns without changes when neither response has locked rows. A locked entry has its
        /// row_counter text set to its counter. Any other entry is sent "unlock" during play, or
        /// "hide" when respins begin or the game is recovered. During play, a row already in the
        /// "hide" state is left alone.
        /// </summary>
        public async Task UpdateLockedRowsAsync(CancellationToken token, bool isBeginRespinsOrRecovery = false)
        {
            var lockedRows = _responseProvider.Current?.LockedRows ?? _startGameResponseProvider.Current?.LockedRows;

            if (lockedRows.IsNullOrEmpty())
            {
                return;
            }

            for(var i = 0; i < lockedRows.Count; i++)
            {
                if (lockedRows[i] != null && _lockedRows.Count > i && lockedRows[i].IsLocked)
                {
                    var row = _lockedRows[i].Value?.FindById<BitmapTextNode>(RowCounterId);
                    if (row != null)
                    {
                        row.TextLineRenderer.Text = lockedRows[i].Counter.ToString();
                    }
                }
                else                
                {
                    if (!isBeginRespinsOrRecovery && _lockedRows[i].Value.GetCurrentStateId() == "hide")
                    {
                        continue; //we don't track "hide" state here so we don't want to reset the "default" state since it will trigger the default animation
                    }
                    
                    await _lockedRows[i].Value.PostStateMachineEventAsync(isBeginRespinsOrRecovery ? "hide" : "unlock", token);
                }
            }
        }
        
        /// <summary>
        /// Posts "default" to every row and to the top wheel without waiting for the transitions.
        /// </summary>
        public void ResetRows()
        {
           foreach(var row in _lockedRows)
           { 
               row.Value.PostStateMachineEvent("default");
           }
        }
    }
}
