/*
 * Keeps the set of sticky icons on the reels, with one controller per cell in a dictionary keyed
 * by Point. UpdateIconsAsync adds only cells not yet present and animates them in. SetIconsAsync
 * replaces the whole set without animation. RemoveIconsAsync animates every icon out before
 * disposing them. CreateAsync is the shared builder and disposes partial results on failure, and
 * the two sounds are looked up in the sound scene on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot261.StickyIcons
{
    public class Slot261StickyIconsController
    {
        private readonly Slot261StickyIconControllerFactory _factory;
        private readonly IDictionary<Point, Slot261StickyIconController> _stickyIcons;
        private readonly Lazy<SoundPlayerNode> _transitionInSound;
        private readonly Lazy<SoundPlayerNode> _transitionOutSound;

        public Slot261StickyIconsController(Slot261StickyIconControllerFactory factory, ISlotSceneProvider sceneProvider)
        {
            _factory = factory;
            _stickyIcons = new Dictionary<Point, Slot261StickyIconController>();

            _transitionInSound = new Lazy<SoundPlayerNode>(() =>
                sceneProvider.SoundScene.FindById<AbstractNode>("transition_scatter_sound").ExtractSound());
            _transitionOutSound = new Lazy<SoundPlayerNode>(() =>
                sceneProvider.SoundScene.FindById<AbstractNode>("transition_wild_sound").ExtractSound());
        }

        public async Task UpdateIconsAsync(IList<IconIndex> stickyIndexes, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // The filter runs when CreateAsync materializes it, before any new entry is added, so
            // it checks only icons held before this call. Two entries for the same new cell would
            // make Add throw below.
            var stickyIcons = await CreateAsync(
                stickyIndexes.Where(i => !_stickyIcons.ContainsKey(i.AsPoint())),
                token);

            var tasks = new List<Task>();
            
            foreach (var icon in stickyIcons)
            {
                _stickyIcons.Add(icon.Position, icon);
                tasks.Add(icon.TransitInAsync(token));
            }

            // The in sound plays once for the batch, and only when at least one new icon appeared.
            if (stickyIcons.Length != 0)
            {
                _transitionInSound.Value.Play();
            }

            await Task.WhenAll(tasks);
        }

        public async Task SetIconsAsync(IList<IconIndex> stickyIcons, CancellationToken token)
        {
            // The old set is disposed before the token is checked, so a cancelled call still
            // leaves no icons.
            RemoveIcons();
            
            token.ThrowIfCancellationRequested();

            foreach (var icon in await CreateAsync(stickyIcons, token))
            {
                _stickyIcons.Add(icon.Position, icon);
                icon.ToIdle();
            }
        }

        private async Task<Slot261StickyIconController[]> CreateAsync(IEnumerable<IconIndex> indexes, CancellationToken token)
        {
            // ToList starts all factory calls at once, here, and lets the catch inspect each task.
            var tasks = indexes.Select(i => _factory.CreateAsync(i.AsPoint(), token)).ToList();

            try
            {
                return await Task.WhenAll(tasks);
            }
            catch
            {
                // Task.WhenAll throws only after every task has finished, so each status is final
                // here. Controllers that were built are disposed, which unregisters their icons,
                // before the error is rethrown.
                foreach (var task in tasks)
                {
                    if (task.Status == TaskStatus.RanToCompletion)
                    {
                        task.Result.Dispose();
                    }
                }

                throw;
            }
        }

        private void RemoveIcons()
        {
            foreach (var icon in _stickyIcons.Values)
            {
                icon.Dispose();
            }
            
            _stickyIcons.Clear();
        }

        public async Task RemoveIconsAsync(CancellationToken token)
        {
            // All out animations run together, and each one records a wild overlapping entry at
            // its cell when it finishes.
            var tasks = _stickyIcons.Values.Select(icon => icon.TransitOutAsync(token)).ToList();

            if (tasks.Count > 0)
            {
                _transitionOutSound.Value.Play();
            }

            await Task.WhenAll(tasks);

            // Disposal waits for every animation, so if one throws, the dictionary keeps all its
            // entries.
            RemoveIcons();
        }
    }
}
