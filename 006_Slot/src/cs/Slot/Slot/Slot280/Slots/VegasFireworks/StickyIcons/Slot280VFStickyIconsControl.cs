/*
 * Owns the scene objects for sticky chips and fireworks. For each position it creates controls
 * inside the matching holder node, then shows, updates, explodes and removes them, switching the
 * stub under that position on and off. Holders, stubs and the three sounds are looked up lazily on
 * first use, not at construction. Two dictionaries keyed by position record which controls exist,
 * and most methods skip positions with no entry. ResetAll disposes every holder child and clears
 * both dictionaries, leaving an empty board.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot269.Sticky;
using TelmeRia.Shared;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons
{
    internal class Slot280VFStickyIconsControl : ISlot280VFStickyControl
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        
        /// <summary>
        /// Stubs and holders are indexed by grid position, so entry i must be the node for position
        /// i.
        /// </summary>
        private readonly Lazy<IList<ControlNode>> _stubs;
        private readonly Lazy<IList<ContainerNode>> _coinHolders;
        private readonly Lazy<SoundPlayerNode> _landingSound;
        private readonly Lazy<SoundPlayerNode> _updateSound;
        private readonly Lazy<SoundPlayerNode> _winSound;

        private const string HolderPattern = "holder_{0}";
        private const string StubPattern = "stub_{0}";
        
        /// <summary>
        /// One control per position, where having a key means the control has been created and
        /// attached to its holder.
        /// </summary>
        private readonly IDictionary<int, Slot269ChipUiControlBase> _chips = new Dictionary<int, Slot269ChipUiControlBase>();
        private readonly IDictionary<int, Slot269FireworkUiControl> _fireworks = new Dictionary<int, Slot269FireworkUiControl>();
        

        public Slot280VFStickyIconsControl(ISlotSceneProvider slotSceneProvider, ISlotUiControlFactory slotUiControlFactory)
        {
            _slotSceneProvider = slotSceneProvider;
            _slotUiControlFactory = slotUiControlFactory;

            _stubs = new Lazy<IList<ControlNode>>(GetStubsHolders);
            _coinHolders = new Lazy<IList<ContainerNode>>(GetCoinsHolders);
            _landingSound = new Lazy<SoundPlayerNode>(() => _slotSceneProvider.SoundScene.FindById<AbstractNode>("scatter_land_red").GetSound());
            _updateSound = new Lazy<SoundPlayerNode>(() => _slotSceneProvider.SoundScene.FindById<AbstractNode>("prize_update").GetSound());
            _winSound = new Lazy<SoundPlayerNode>(() => _slotSceneProvider.SoundScene.FindById<AbstractNode>("scatter_win_red").GetSound());
        }

        private IList<ControlNode> GetStubsHolders()
        {
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>("stub_holder").FindAllByPattern<ControlNode>(StubPattern);
        }

        private IList<ContainerNode> GetCoinsHolders()
        {
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>("stickyicons_holder").FindAllByPattern<ContainerNode>(HolderPattern);
        }

        /// <summary>
        /// Returns early when the position already has a control, so repeated calls never add a
        /// second one. A null control from the factory is turned into a cancellation instead of
        /// being stored.
        /// </summary>
        private async Task CreateChipAsync<T>(int position, IDictionary<int, Slot269ChipUiControlBase> container, CancellationToken token)
            where T : Slot269ChipUiControlBase
        {
            if (container.ContainsKey(position))
            {
                return;
            }

            var control = await _slotUiControlFactory.CreateAndInitializeAsync<T>(_coinHolders.Value[position], token);
            control.ThrowCanceledIfNull();
            
            container.Add(position, control);
        }
        
        /// <summary>
        /// Creates all fireworks at the same time and completes when every one is ready. Positions
        /// that already hold a firework are skipped.
        /// </summary>
        public Task PrepareFireworksAsync(IList<int> positions, CancellationToken token)
        {
            return Task.WhenAll(positions.Select(x => CreateFireworkAsync(x, token)));
        }

        /// <summary>
        /// The chip is created first, because SetChipText only writes to an existing chip. Then it
        /// is given its value, shown, and its stub is switched on.
        /// </summary>
        public async Task CreateStickyIconAsync(int position, double value, bool animated, int jackpot, bool updated, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            
            await CreateChipAsync<Slot269RedChipUiControl>(position, _chips, token);

            SetChipText(position, value);

            _chips[position].Show(animated, jackpot, updated);

            _stubs.Value[position].PostStateMachineEvent("on");
        }

        /// <summary>
        /// Does nothing for a position without a chip.
        /// </summary>
        public void UpdateStickyIcon(int position, double value)
        {
            SetChipText(position, value);
            
            if (_chips.ContainsKey(position))
            {
                _chips[position].Update();
            }
        }

        private async Task CreateFireworkAsync(int position, CancellationToken token)
        {
            if (_fireworks.ContainsKey(position))
            {
                return;
            }

            var firework = await _slotUiControlFactory.CreateAndInitializeAsync<Slot269FireworkUiControl>(_coinHolders.Value[position], token);
            firework.ThrowCanceledIfNull();
            
            _fireworks.Add(position, firework);
        }

        /// <summary>
        /// A firework that was never prepared is ignored, and its stub is left untouched too.
        /// </summary>
        public void ShowFirework(int position, int level)
        {
            if (_fireworks.ContainsKey(position))
            {
                _fireworks[position].Show(level);
                _stubs.Value[position].PostStateMachineEvent("on");
            }
        }

        /// <summary>
        /// A position without a chip gets a zero-length empty action, so the caller's parallel
        /// group still has one entry per position.
        /// </summary>
        public AbstractIntervalAction GetWinAction(int position, int jackpotId, bool updated)
        {
            return _chips.ContainsKey(position) ? _chips[position].GetWinAction(jackpotId, updated) : new EmptyIntervalAction(0f);
        }

        public AbstractIntervalAction GetWinSound()
        {
            return _winSound.Value.GetPlaySoundAnimation();
        }

        /// <summary>
        /// Hides the chip but keeps it in the dictionary and holder. A later CreateStickyIconAsync
        /// at the same position reuses this control and shows it again.
        /// </summary>
        public void UnstickIcon(int position)
        {
            if (_chips.ContainsKey(position))
            {
                _chips[position].Hide();
            }
        }

        /// <summary>
        /// The cancellation check comes before the lookup, so a cancelled token throws even for a
        /// position without a firework. Otherwise it waits for the win animation, then disposes the
        /// node, drops the entry and switches the stub off.
        /// </summary>
        public async Task ExplodeAsync(int position, int level, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            if (!_fireworks.ContainsKey(position))
            {
                return;
            }

            await _fireworks[position].WinAsync(level);
            _coinHolders.Value[position].RemoveChild(_fireworks[position], ComponentRemoveMode.Dispose);
            // Dropping the entry makes ShowFirework and ExplodeAsync ignore this position
            // afterwards, and lets PrepareFireworksAsync create a new firework there.
            _fireworks.Remove(position);
            
            _stubs.Value[position].PostStateMachineEvent("off");
        }

        private void SetChipText(int position, double value)
        {
            if (_chips.ContainsKey(position) && _chips[position] != null)
            {
                _chips[position].SetCoinValue(value);
            }
        }

        public void PlayLandingSound()
        {
            _landingSound.Value.PlaySound();
        }

        public void PlayUpdateSound()
        {
            _updateSound.Value.PlaySound();
        }

        /// <summary>
        /// The IsValueCreated checks avoid forcing the scene lookups just to reset: if the nodes
        /// were never fetched, nothing was placed in them. The dictionaries are cleared after their
        /// nodes have been disposed.
        /// </summary>
        public void ResetAll()
        {
            if (_stubs.IsValueCreated)
            {
                _stubs.Value.ForEach(x => x.PostStateMachineEvent("off"));
            }

            if (_coinHolders.IsValueCreated)
            {
                _coinHolders.Value.ForEach(x => x.RemoveAllChildren(ComponentRemoveMode.Dispose));
            }
            _chips.Clear();
            _fireworks.Clear();
        }
    }
}
