/*
 * Drives the per-counter widgets and the shared counter meter from a counters model. Each counter
 * model is matched to its widget by Name against the widget Type, so every name in the model needs
 * a widget or the dictionary lookup throws. Disabling an inactive counter also marks its game
 * field as lost through the game field controller, using the config's GameFieldMap from counter id
 * to grid type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.ReSpin.GameField;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Counter
{
    [UsedImplicitly]
    public class Slot336ReSpinCounterController
    {
        #region Fields

        private readonly Slot336GameFieldController _gameFieldController;
        private readonly Slot336ReSpinConfig _reSpinConfig;
        private readonly Dictionary<string, ISlot336ReSpinCounter> _reSpinDictionary;
        private readonly Lazy<ControlNode> _rsMeter;

        #endregion
        
        #region Constructor
        
        public Slot336ReSpinCounterController(IList<ISlot336ReSpinCounter> reSpinCounters, ISlotSceneProvider sceneProvider,
            Slot336GameFieldController gameFieldController, Slot336ReSpinConfig reSpinConfig)
        {
            _gameFieldController = gameFieldController;
            _reSpinConfig = reSpinConfig;
            // ToDictionary throws if two widgets share a Type.
            _reSpinDictionary = reSpinCounters.ToDictionary(x => x.Type);
            _rsMeter = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("rs_meter"));
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Replays the show animation only on counters flagged Reset; all others are left
        /// unchanged.
        /// </summary>
        public void UpdateAnimation(Slot336ReSpinCountersModel countersModel)
        {
            foreach (var counterModel in countersModel.Counters)
            {
                if (counterModel.Reset)
                {
                    _reSpinDictionary[counterModel.Name].Show();
                }
            }
        }

        public void WinAnimation(Slot336ReSpinCountersModel countersModel)
        {
            foreach (var counterModel in countersModel.Counters)
            {
                _reSpinDictionary[counterModel.Name].Win();
            }
        }

        /// <summary>
        /// Inactive counters keep whatever text they had; only counters with IsActive get a new
        /// number.
        /// </summary>
        public void SetCounter(Slot336ReSpinCountersModel countersModel)
        {
            foreach (var counterModel in countersModel.Counters)
            {
                if (counterModel.IsActive)
                {
                    SetCounter(counterModel);
                }
            }
        }

        public void SetCounter(Slot336ReSpinCounterModel counter)
        {
            _reSpinDictionary[counter.Name].SetCounter(counter.Count);
        }

        public void EnableCounters(string type)
        {
            // The event name is built from the type; for example, type "x" posts "show_x" to the
            // shared meter node.
            _rsMeter.Value.PostStateMachineEvent($"show_{type}");
        }

        public void Static(Slot336ReSpinCountersModel countersModel)
        {
            foreach (var counterModel in countersModel.Counters)
            {
                _reSpinDictionary[counterModel.Name].Static();
            }
        }

        public void ClearCounters(Slot336ReSpinCountersModel countersModel)
        {
            foreach (var counterModel in countersModel.Counters)
            {
                _reSpinDictionary[counterModel.Name].SetCounter(0);
            }
        }

        public bool IsAnyReSpinCounterUpdated(Slot336ReSpinCountersModel countersModel)
        {
            return countersModel.Counters.Any(x => x.Reset);
        }

        public bool IsAnyCounterDisabled(Slot336ReSpinCountersModel countersModel)
        {
            return countersModel.Counters.Any(x => !x.IsActive);
        }

        public void DisableCounters(Slot336ReSpinCountersModel countersModel)
        {
            foreach (var counter in countersModel.Counters)
            {
                // Nothing is disabled when every counter is inactive. For example, with counts 2,
                // 0, 0 two counters are inactive but not all, so both are disabled, zeroed and
                // their grids lost; with 0, 0, 0 none is touched.
                if (!counter.IsActive && !AreAllCountersDisabled(countersModel))
                {
                    _reSpinDictionary[counter.Name].Disable();
                    _reSpinDictionary[counter.Name].SetCounter(0);
                    // The grid type is looked up by counter id in GameFieldMap, and DisableGrid
                    // ignores a type it has no field for.
                    _gameFieldController.DisableGrid(_reSpinConfig.GameFieldMap.FirstOrDefault(x => x.Key == counter.Id).Value);
                }
            }
        }

        /// <summary>
        /// This is also true for an empty list, since 0 inactive equals a count of 0.
        /// </summary>
        private static bool AreAllCountersDisabled(Slot336ReSpinCountersModel countersModel)
        {
            return countersModel.Counters.Count(x => !x.IsActive) == countersModel.Counters.Count;
        }
        
        #endregion
    }
}
