/*
 * Keeps the sticky wild controls on screen, one per flat reel position. Loading reads positions
 * from the sticky icons provider and drops those already held. It creates controls through the
 * factory, adds them to a scene holder and records them by position. New controls get the wild
 * state on restore and the transition state otherwise. Hiding and showing during spins go through
 * a list of hidden positions. Disposing removes the holder's children and forgets every stored
 * control.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot355.Configs;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;
namespace TelmeRia.Slot.Slot.Slot355.Features.StickyIcons
{
    public class Slot355StickyIconsController : System.IDisposable
    {
        private readonly Slot355StickyIconsFactory _stickyIconsFactory;
        private readonly Slot355StickyIconsProvider _stickyIconsProvider;
        private readonly Slot355StickyIconsConfig _stickyIconsConfig;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        /// <summary>
        /// The holder is looked up in the slot scene by its configured id on first use, not in the
        /// constructor.
        /// </summary>
        private readonly System.Lazy<ContainerNode> _holder;

        private readonly Dictionary<int, Slot355StickyIconUiControl> _stickyIconsByPosition =
            new Dictionary<int, Slot355StickyIconUiControl>();

        /// <summary>
        /// Positions whose control is hidden now; ShowHiddenIcons unhides them and empties the
        /// list.
        /// </summary>
        private readonly List<int> _hiddenStickyIconsByPosition = new List<int>();

        public Slot355StickyIconsController(Slot355StickyIconsFactory stickyIconsFactory,
            Slot355StickyIconsConfig stickyIconsConfig, Slot355ReelEngineHelper reelEngineHelper,
            ISlotSceneProvider slotSceneProvider, Slot355StickyIconsProvider stickyIconsProvider)
        {
            _stickyIconsFactory = stickyIconsFactory;
            _stickyIconsConfig = stickyIconsConfig;
            _reelEngineHelper = reelEngineHelper;
            _stickyIconsProvider = stickyIconsProvider;
            _holder = new System.Lazy<ContainerNode>(() =>
                slotSceneProvider.SlotScene.FindById<ContainerNode>(stickyIconsConfig.StickyHolder));
        }

        public Task AddStickyIconsAsync(CancellationToken token)
        {
            return LoadStickyIconsAsync(token, false);
        }

        public Task RestoreStickyIconsAsync(CancellationToken token)
        {
            return LoadStickyIconsAsync(token, isRestore: true);
        }

        /// <summary>
        /// If the provider gives no positions, the call ends here. If every position is already
        /// held, the filtered list is empty but not null. In that case nothing is created, yet
        /// hidden icons are still shown and the state step runs over no controls.
        /// </summary>
        public async Task LoadStickyIconsAsync(CancellationToken token, bool isRestore)
        {
            var iconsToStick = GetIconsToStick();
            var stickyIconIndexes = iconsToStick.IsNullOrEmpty() ? null : GetNewPositionIndexes(iconsToStick);
            if (stickyIconIndexes is null) return;
            var objects = await LoadStickyIconsAsync(stickyIconIndexes, token).WithCancellation(token);
            ShowHiddenIcons();
            // Only the controls created in this call get a state; those already shown keep theirs.
            var state = isRestore ? _stickyIconsConfig.WildState : _stickyIconsConfig.TransitionState;

            await Task.WhenAll(objects.Select(icon =>
                icon.SetStateAsync(state, token)));
        }

        /// <summary>
        /// Positions and controls pair by index, which holds because Task.WhenAll keeps input
        /// order. The loop runs over the controls, so the empty list from a cancelled load stores
        /// nothing. Dictionary.Add would throw on an already stored position, and
        /// GetNewPositionIndexes filters those out.
        /// </summary>
        private void SaveStickyIcons(IList<int> positionIndexList,
            List<Slot355StickyIconUiControl> stickyIconObjects)
        {
            for (var index = 0; index < stickyIconObjects.Count; index++)
            {
                var position = positionIndexList[index];
                var stickyIconObject = stickyIconObjects[index];
                _holder.Value.AddChild(stickyIconObject);
                _stickyIconsByPosition.Add(position, stickyIconObject);
            }
        }

        /// <summary>
        /// Positions that are already hidden or have no control are skipped, so hiding the same
        /// reel twice changes nothing.
        /// </summary>
        public void HideStickyIcons(List<IconIndex> iconsToHide)
        {
            foreach (var icon in iconsToHide)
            {
                var iconPosition = _reelEngineHelper.GetPosition(icon.Reel, icon.Line);
                if (_hiddenStickyIconsByPosition.Contains(iconPosition)) continue;
                if (!_stickyIconsByPosition.ContainsKey(iconPosition)) continue;
                var icons = _stickyIconsByPosition.First(i => i.Key == iconPosition).Value;
                if (icons is null) continue;
                icons.Hidden = true;
                _hiddenStickyIconsByPosition.Add(iconPosition);
            }
        }

        public void ShowHiddenIcons()
        {
            if (_hiddenStickyIconsByPosition.Count == 0) return;
            foreach (var iconPosition in _hiddenStickyIconsByPosition)
            {
                if (!_stickyIconsByPosition.ContainsKey(iconPosition)) continue;
                _stickyIconsByPosition.First(i => i.Key == iconPosition).Value.Hidden = false;
            }

            _hiddenStickyIconsByPosition.Clear();
        }

        public void HideAllStickyIcons()
        {
            _stickyIconsByPosition.ForEach(i => i.Value.Hidden = true);
            // Keys are appended without checking the list, so a position may be listed twice.
            // ShowHiddenIcons then just sets Hidden to false twice before clearing the list.
            _hiddenStickyIconsByPosition.AddRange(_stickyIconsByPosition.Select(i => i.Key));
        }

        private async Task<List<Slot355StickyIconUiControl>> LoadStickyIconsAsync(IList<int> iconIndexes,
            CancellationToken token)
        {
            var stickyIconObjects = await _stickyIconsFactory
                .CreateStickyIconsAsync<Slot355StickyIconUiControl>(iconIndexes, token).WithCancellation(token);
            SaveStickyIcons(iconIndexes, stickyIconObjects);
            return stickyIconObjects;
        }

        private IList<int> GetIconsToStick()
        {
            return _stickyIconsProvider.GetNewStickyIcons()
                .Select(icon => _reelEngineHelper.GetPosition(icon.X, icon.Y)).ToList();
        }

        /// <summary>
        /// Example: with controls held at 3 and 7 and new positions [3, 5], the result is [5].
        /// </summary>
        private IList<int> GetNewPositionIndexes(IList<int> stickyIconIndexes)
        {
            var existingPositions = _stickyIconsByPosition.Select(i => i.Key).ToList();
            return stickyIconIndexes.Where(i => !existingPositions.Contains(i)).ToList();
        }

        public void DisposeStickyObjects()
        {
            // Returning early when nothing is stored leaves the holder untouched, and with it the
            // scene lookup.
            if (_stickyIconsByPosition.IsNullOrEmpty()) return;
            // Every child of the holder is removed in deferred mode. The hidden list is kept, and
            // ShowHiddenIcons skips positions that are no longer stored.
            _holder.Value.RemoveAllChildren(ComponentRemoveMode.Deferred);
            _stickyIconsByPosition.Clear();
        }

        public void Dispose()
        {
            DisposeStickyObjects();
        }
    }
}
