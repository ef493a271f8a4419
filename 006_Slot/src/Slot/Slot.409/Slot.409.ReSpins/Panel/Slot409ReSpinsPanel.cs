/*
 * Wraps one re-spins panel node in the scene and its per-chest child nodes, sending state-machine
 * events ("show", "default", "anim", "hide", "static", "highlight") and updating each chest's coin
 * text. Node lookups are lazy, so the scene is only searched on first use rather than at
 * construction. Chest types not passed to the constructor are ignored by every per-chest method,
 * which return early (or return a completed task); Show and Default act on the panel itself. Coin
 * totals are kept per chest type so AddValue can accumulate, while SetValue overwrites.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Panel
{
    public class Slot409ReSpinsPanel
    {
        /// <summary>
        /// The panel is found by id in the current slot scene on first access of Value, not when
        /// the constructor runs.
        /// </summary>
        private readonly Lazy<ControlNode> _panel;
        /// <summary>
        /// Holds one lazy node per chest type given to the constructor; its keys also serve as the
        /// set of chest types this panel accepts.
        /// </summary>
        private readonly IDictionary<Slot409ChestType, Lazy<ControlNode>> _chestNodeByType = 
            new Dictionary<Slot409ChestType, Lazy<ControlNode>>();

        private readonly IDictionary<Slot409ChestType, Lazy<BitmapTextNode>> _textNodeByType = 
            new Dictionary<Slot409ChestType, Lazy<BitmapTextNode>>();

        private double _coinsValue;

        private readonly IDictionary<Slot409ChestType, double> _coinsValueByType =
            new Dictionary<Slot409ChestType, double>();
        
        public string Tag { get; }

        public Slot409ReSpinsPanel(
            string tag,
            string reSpinsPanelName,
            ISlotSceneProvider slotSceneProvider,
            params Slot409ChestType[] chestTypes)
        {
            Tag = tag;

            _panel = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(reSpinsPanelName));

            foreach (var type in chestTypes)
            {
                // The child node id is the lowercased Value() string of the chest type followed by
                // "_chest", looked up under the panel node.
                var chest = type.Value().ToLower();
                
                _chestNodeByType[type] = new Lazy<ControlNode>(() => _panel.Value.FindById<ControlNode>(chest + "_chest"));
                // Each lazy text lookup captures its own loop variable, so it resolves the "txt"
                // node of its own chest node, forcing that chest node's lookup first.
                _textNodeByType[type] = new Lazy<BitmapTextNode>(() =>
                    _chestNodeByType[type].Value.FindById<BitmapTextNode>("txt"));
            }
        }

        /// <summary>
        /// The ContainsKey guard makes calls for chest types this panel was not built with a silent
        /// no-op instead of a KeyNotFoundException.
        /// </summary>
        public void Anim(Slot409ChestType chestType)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return;
            
            _chestNodeByType[chestType].Value.PostStateMachineEvent("anim");
        }

        public void Hide(Slot409ChestType chestType)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return;

            _chestNodeByType[chestType].Value.PostStateMachineEvent("hide");
        }

        public void Static(Slot409ChestType chestType)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return;

            _chestNodeByType[chestType].Value.PostStateMachineEvent("static");
        }

        /// <summary>
        /// The async variants await the state-machine event and stop waiting when the token is
        /// cancelled; an unknown chest type completes at once.
        /// </summary>
        public Task AnimAsync(Slot409ChestType chestType, CancellationToken token)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return Task.CompletedTask;
            
            return _chestNodeByType[chestType].Value
                .PostStateMachineEventAsync("anim", token)
                .WithCancellation(token);
        }

        public Task HideAsync(Slot409ChestType chestType, CancellationToken token)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return Task.CompletedTask;
            
            return _chestNodeByType[chestType].Value
                .PostStateMachineEventAsync("hide", token)
                .WithCancellation(token);
        }

        public Task StaticAsync(Slot409ChestType chestType, CancellationToken token)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return Task.CompletedTask;

            return _chestNodeByType[chestType].Value
                .PostStateMachineEventAsync("static", token)
                .WithCancellation(token);
        }

        public void Show() => 
            _panel.Value.PostStateMachineEvent("show");

        public void Highlight(Slot409ChestType chestType)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return;

            _chestNodeByType[chestType].Value.PostStateMachineEvent("highlight");
        }

        public void Default() => 
            _panel.Value.PostStateMachineEvent("default");

        /// <summary>
        /// Adds to the stored total for this chest type, starting from 0 when none is stored; for
        /// example 0 then AddValue 10 then AddValue 5 stores and shows 15.
        /// </summary>
        public void AddValue(Slot409ChestType chestType, double value)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return;

            _coinsValueByType.TryGetValue(chestType, out var current);
            _coinsValue = current + value;
            _coinsValueByType[chestType] = _coinsValue;

            _textNodeByType[chestType].Value.TextRenderer.Text = Format(_coinsValue);
        }

        /// <summary>
        /// Replaces the stored total, so a later AddValue continues from this value; ResetValue
        /// elsewhere uses this with 0.
        /// </summary>
        public void SetValue(Slot409ChestType chestType, double value)
        {
            if (!_chestNodeByType.ContainsKey(chestType))
                return;

            _coinsValue = value;
            _coinsValueByType[chestType] = value;

            _textNodeByType[chestType].Value.TextRenderer.Text = Format(value);
        }
        
        /// <summary>
        /// Display text is the shortened number form produced by ToShortenedString with floor
        /// rounding.
        /// </summary>
        private string Format(double value) =>
            value.ToShortenedString(3, 1, "#.#", TypeExtensions.RoundingMode.Floor);
    }
}
