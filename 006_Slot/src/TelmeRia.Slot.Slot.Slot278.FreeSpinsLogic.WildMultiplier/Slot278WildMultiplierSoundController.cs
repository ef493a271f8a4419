/*
 * Keeps one multiplier per configured wild reel and restarts a sound control whenever any of them
 * changes. All values start at 0. Every update reads fresh values from the data provider, and the
 * sound plays only when at least one value differs from the stored one. The control is created
 * lazily and rebuilt if it has been disposed. Hiding removes and disposes the control and sets
 * every value back to 0, so the next non-zero values play again.
 */
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    public class Slot278WildMultiplierSoundController : ISlot278FreeSpinsWildMultiplierController
    {
        private readonly ISlot278WildMultiplierDataProvider _dataProvider;
        private readonly ISlotUiControlFactory _controlFactory;
        private Slot278WildMultiplierSoundControl _control;
        /// <summary>
        /// Keyed by the config's wild reel ids, each starting at 0. Looking up an id that is not in
        /// the config throws.
        /// </summary>
        private readonly IDictionary<int, int> _currentMultipliers;
        private readonly IList<int> _wildReelIds;
        /// <summary>
        /// The scene lookup is deferred until a control is first added or removed.
        /// </summary>
        private readonly Lazy<ControlNode> _container;

        public Slot278WildMultiplierSoundController(ISlotSceneProvider sceneProvider,
            ISlot278WildMultiplierDataProvider dataProvider,
            Slot278ProgressConfig config,
            ISlotUiControlFactory controlFactory)
        {
            _dataProvider = dataProvider;
            _controlFactory = controlFactory;
            _container = new Lazy<ControlNode>(() =>
                sceneProvider.SlotScene.FindById<ControlNode>("multiplier_panel_holder_1"));
            _wildReelIds = config.WildReelIds;
            _currentMultipliers = _wildReelIds.ToDictionary(i => i, i => 0);
        }

        public async Task ShowMultiplierAsync(CancellationToken token)
        {
            // Creates a new control before updating. If no multiplier changed, the control is
            // added but the sound does not play.
            await CreateMultiplierAsync(token);
            await UpdateMultiplierAsync(token);
        }

        public async Task UpdateMultiplierAsync(CancellationToken token)
        {
            // Unchanged multipliers mean no sound and no control creation.
            if (!TryUpdateMultipliers()) return;
            if (!IsMultiplierSoundCreated()) await CreateMultiplierAsync(token);
            // Stop then Play restarts the sound from the beginning, even if it is already playing.
            _control.Stop();
            _control.Play();
        }

        public void HideMultiplier()
        {
            // The control is disposed right away. Because the stored values go back to 0
            // afterwards, any non-zero value counts as a change on the next update.
            _container.Value.RemoveChild(_control, ComponentRemoveMode.DisposeImmediately);
            ResetMultipliers();
        }

        public bool TryUpdateMultipliers()
        {
            var areMultipliersChanged = false;
            foreach (var id in _wildReelIds)
            {
                var multiplier = _dataProvider.GetMultiplier(id);
                // The |= keeps the loop running, so every stored value is refreshed even after a
                // change has been found. For example, with ids 1 and 3 stored as 0, and the
                // provider now reporting 2 for reel 3, the result is true and the stored values
                // become {1:0, 3:2}.
                areMultipliersChanged |= multiplier != _currentMultipliers[id];
                _currentMultipliers[id] = multiplier;
            }

            return areMultipliersChanged;
        }

        private void ResetMultipliers()
        {
            foreach (var id in _wildReelIds)
                _currentMultipliers[id] = 0;
        }

        private async Task CreateMultiplierAsync(CancellationToken token)
        {
            _control = await _controlFactory.CreateAndInitializeAsync<Slot278WildMultiplierSoundControl>(token);
            // Throws a cancellation when the factory returned nothing, so a null control is never
            // added.
            _control.ThrowCanceledIfNull();
            _container.Value.AddChild(_control);
        }

        private bool IsMultiplierSoundCreated()
        {
            // A disposed control counts as missing, so the next update creates a new one.
            return _control != null && !_control.IsDisposed;
        }
    }
}
