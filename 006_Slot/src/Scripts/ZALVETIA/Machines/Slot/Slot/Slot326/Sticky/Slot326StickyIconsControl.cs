/*
 * Keeps one chip control per grid position, creates each one on demand inside the scene nodes
 * matching holder_N, and switches the matching stub_N nodes on and off. Initialize must be called
 * first: it captures the current stage's cancellation token and sets up the lazy node lookups that
 * the other members read. ResetAll turns every stub off, removes all chip children from the
 * holders and forgets the created chips.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot326.Sticky
{
    public class Slot326StickyIconsControl : ISlot326StickyUiControl, IDisposable
    {
        private const string HolderPattern = "holder_{0}";
        private const string StubPattern = "stub_{0}";

        /// <summary>
        /// Maps a grid position to the chip created there; a position gets at most one chip until
        /// ResetAll clears the map.
        /// </summary>
        private readonly IDictionary<int, Slot326ChipUiControlBase> _chips = new Dictionary<int, Slot326ChipUiControlBase>();
        private readonly ISlotSceneProvider _scene;
        private readonly ISlotUiControlFactory _factory;
        private Lazy<List<ContainerNode>> _coinHolders;     
        private Lazy<IList<ControlNode>> _stubs;
        /// <summary>
        /// Token of the stage that is current when Initialize runs; it is only replaced when
        /// Initialize runs again.
        /// </summary>
        private CancellationToken _sct;
        private readonly IStageHolder _stage;

        public Slot326StickyIconsControl(ISlotSceneProvider scene, ISlotUiControlFactory factory, 
            IStageHolder stage)
        {
            _scene = scene;
            _factory = factory;
            _stage = stage;
        }

        public void Initialize()
        {
            _sct = _stage.CurrentStage.StageCancellationToken;
            _stubs = new Lazy<IList<ControlNode>>(() => _scene.SlotScene.FindAllByPattern<ControlNode>(StubPattern));
            _coinHolders = new Lazy<List<ContainerNode>>(() => _scene.SlotScene.FindAllByPattern<ContainerNode>(HolderPattern));
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. The chip appears only after creation
        /// finishes, and a cancelled creation leaves no entry, which the ContainsKey check below
        /// catches.
        /// </summary>
        public async void SetStickyIcon(int position, double value, bool animated, int jackpotId, bool updated)
        {
            if (_sct.IsCancellationRequested)
            {
                return;
            }

            await CreateChipAsync<Slot326ChipUiControlBase>(position, _chips);
            if (!_chips.ContainsKey(position))
            {
                return;
            }

            // Jackpot chips get no coin text; only regular chips show a value.
            if (jackpotId < 0)
            {
                SetChipText(position, value);
            }

            _chips[position].Show(animated, jackpotId, updated);
            _stubs.Value[position].PostStateMachineEvent("on");
        }

        public void ResetAll()
        {
            // Returns without doing anything if Initialize has not run yet.
            if (_stubs?.Value == null
                || _coinHolders?.Value == null)
            {
                return;
            }

            foreach (var stub in _stubs.Value)
            {
                stub.PostStateMachineEvent("off");
            }

            foreach (var chipHolder in _coinHolders.Value)
            {
                chipHolder.RemoveAllChildren();
            }

            _chips.Clear();
        }

        public void Dispose()
        {
            ResetAll();
        }

        public ContainerNode GetItem(int index)
        {
            return _stubs.Value[index].Children[0] as ContainerNode;
        }

        /// <summary>
        /// Does nothing if a chip already exists at that position; otherwise the chip is created
        /// under the holder found at that index of the holder list.
        /// </summary>
        private async Task CreateChipAsync<T>(int position, IDictionary<int, Slot326ChipUiControlBase> container) where T : Slot326ChipUiControlBase
        {
            if (container.ContainsKey(position))
            {
                return;
            }

            try
            {
                var control = await _factory.CreateAndInitializeAsync<T>(_coinHolders.Value[position], _sct);
                container.Add(position, control);
            }
            catch (OperationCanceledException) { }
        }

        private void SetChipText(int position, double value)
        {
            if (!_chips.ContainsKey(position) || _chips[position] == null)
            {
                return;
            }

            _chips[position].SetCoinValue(value);
        }
    }
}
