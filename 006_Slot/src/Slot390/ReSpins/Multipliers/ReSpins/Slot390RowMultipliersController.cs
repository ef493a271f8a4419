/*
 * Shows the multiplier value of each reel row and of the top wheel, and supplies the target
 * positions for flying multipliers. Rows are keyed by integration id 1 to 8, with 9 for the wheel;
 * the scene ids for rows 5 to 8 come from ConvertFromIntegrationId. UpdateRowMultiplierValuesAsync
 * takes the per-row values from the multipliers provider. Through _rowMultipliersCache, it replays
 * the show animation only for rows whose value changed. ResetRowsFx clears that cache and hides
 * the row effects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Multipliers
{
    public class Slot390RowMultipliersController
    {
        private const string ShowStateId = "show_multiplier";
        private const string ShowStateStaticId = "static_multiplier";
        private const string ShowFxStateId = "show_fx";
        private const string TextId = "multiplier_text";
        private const string MultiplierRowId = "multiplier_row_{0}";
        private const string RowFxId = "row_fx_{0}";
        private const string MultiplierWheelId = "multiplier_Wheel";
        private const int MinRowId = 1;
        private const int MaxRowId = 8;
        /// <summary>
        /// Key of the multiplier wheel in _uiRowsById. It has no entry in _uiFxRowsById, so it
        /// never plays a row effect.
        /// </summary>
        private const int TopWheelId = 9;
        private const int MiddleRowId = 5;
        
        private readonly ISlot390MultipliesProvider _multipliesProvider;
        private Dictionary<int, Lazy<ControlNode>> _uiRowsById;
        private Dictionary<int, Lazy<ContainerNode>> _uiFxRowsById;
        
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IFramePulse _framePulse;

        /// <summary>
        /// The last value shown for each row id, used to skip rows whose value has not changed;
        /// ResetRowsFx empties it.
        /// </summary>
        private Dictionary<int, int> _rowMultipliersCache;

        public Slot390RowMultipliersController(ISlot390MultipliesProvider multipliesProvider,
            ISlotSceneProvider sceneProvider, IFramePulse framePulse)
        {
            _multipliesProvider = multipliesProvider;
            _sceneProvider = sceneProvider;
            _framePulse = framePulse;
            
            InitializeRows();
        }

        /// <summary>
        /// Each row id is keyed by its own number but finds scene nodes named with the converted
        /// key. For example, id 6 maps to multiplier_row_7 and row_fx_7, while ids 1 to 4 keep
        /// their own numbers. All lookups are lazy.
        /// </summary>
        private void InitializeRows()
        {                                           
            _rowMultipliersCache = new Dictionary<int, int>();
            _uiRowsById = new Dictionary<int, Lazy<ControlNode>>();
            _uiFxRowsById = new Dictionary<int, Lazy<ContainerNode>>();

            for (var i = MinRowId; i <= MaxRowId; i++)
            {
                var rowKey = ConvertFromIntegrationId(i);
                
                var id = string.Format(MultiplierRowId, rowKey);
				
                _uiRowsById.Add(i, new Lazy<ControlNode>(() => _sceneProvider.SlotScene.FindById<ControlNode>(id)));

                var rowFxId = string.Format(RowFxId, rowKey);
                _uiFxRowsById.Add(i,
                    new Lazy<ContainerNode>(() => _sceneProvider.SlotScene.FindById<ContainerNode>(rowFxId)));
            }

            _uiRowsById.Add(TopWheelId, new Lazy<ControlNode>(() => _sceneProvider.SlotScene.FindById<ControlNode>(MultiplierWheelId)));
        }
        
        /// <summary>
        /// The provider chooses the row id that the cell feeds. A row id with no entry here yields
        /// Vector2D.Zero.
        /// </summary>
        public Vector2D GetRowDestinationPosition(Point position)
        {
            var destinationRow = _multipliesProvider.GetDestinationRowId(position);
            return _uiRowsById.TryGetValue(destinationRow, out var value) ? value.Value.TransformModel.Position : Vector2D.Zero;
        }
        
        /// <summary>
        /// Returns a completed task when the provider has no values. Otherwise every row and the
        /// wheel are updated in parallel, and the returned task completes when all of them have
        /// finished.
        /// </summary>
        public Task UpdateRowMultiplierValuesAsync(CancellationToken token, bool isRecovery = false)
        {
            var tasks = new List<Task>();
            var rowMultipliers = _multipliesProvider.GetMultipliersByRow(isRecovery); 
            
            if (rowMultipliers.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }
            
            foreach (var row in _uiRowsById)
            {
                tasks.Add(UpdateRowMultiplierValueAsync(row.Key, rowMultipliers, token, isRecovery));
            }

            return Task.WhenAll(tasks);
        }
        
        /// <summary>
        /// A row already showing the same positive value is skipped. Otherwise the cache is
        /// updated, the row is reset to "default" and its text is set, for example to "3x" for 3.
        /// The show state is then posted together with the row effect; during recovery the static
        /// state is used. A row with no value is only reset to "default".
        /// </summary>
        private Task UpdateRowMultiplierValueAsync(int rowId, Dictionary<int, int> rowMultipliers, CancellationToken token, bool isRecovery = false)
        {
            if (rowMultipliers.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            if (_uiRowsById.TryGetValue(rowId, out var row))
            {
                if (rowMultipliers.TryGetValue(rowId, out var multiplier))
                {
                    if (_rowMultipliersCache.TryGetValue(rowId, out var cachedValue))
                    {
                        // A value of 0 never counts as unchanged, so a zero row is redrawn on
                        // every update.
                        if (cachedValue == multiplier && multiplier > 0)
                        {
                            return Task.CompletedTask;
                        }
                        _rowMultipliersCache[rowId] = multiplier;
                    }
                    else
                    {
                        _rowMultipliersCache.Add(rowId, multiplier);
                    }
                    
                    row.Value.PostStateMachineEvent("default");
                    
                    var multiplierText = row.Value
                        .FindById<TextRendererNode>(TextId);
                    
                    multiplierText.TextLineRenderer.Text = $"{multiplier}x";
                    
                    var showStateId = isRecovery ? ShowStateStaticId : ShowStateId;

                    return Task.WhenAll(
                        row.Value.PostStateMachineEventAsync(showStateId, token),
                        PlayRowFxAsync(rowId, token));
                }
                
                row.Value.PostStateMachineEvent("default");
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only effect nodes that are ControlNodes receive "hide"; all others are skipped.
        /// </summary>
        public void ResetRowsFx()
        {
            _rowMultipliersCache = new Dictionary<int, int>();
            foreach (var row in _uiFxRowsById)
            {
                if(!(row.Value.Value is ControlNode rowNode))
                {
                    continue;
                }
                
                rowNode.PostStateMachineEvent("hide");
            }
        }
        
        /// <summary>
        /// Posts show_fx when the row has an effect node that is a ControlNode. Either way it
        /// returns a completed task without awaiting that animation.
        /// </summary>
        private Task PlayRowFxAsync(int rowKey, CancellationToken token)
        {
            if (_uiFxRowsById.TryGetValue(rowKey, out var row) &&
                row.Value is ControlNode rowNode)
            {
                rowNode.PostStateMachineEventAsync(ShowFxStateId, token);
            }
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// Ids below 5 pass through unchanged, and from 5 up the order is reversed. For example, 5
        /// becomes 5 + |5 - 8| = 8, 6 becomes 7, 7 becomes 6 and 8 becomes 5.
        /// </summary>
        private int ConvertFromIntegrationId(int id)
        {
            
            if (id < MiddleRowId)
            {
                return id;
            }
            
            return MiddleRowId + Math.Abs(id - MaxRowId);
        }
    }
}
