/*
 * Remembers which positions already carry a sticky wild entity on the regular engine, so repeated
 * Synchronize calls create entities only for new positions. Positions missing from a later call
 * stay in place; only Clear removes them, all at once.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot190
{
    public class Slot190StickyIconController
    {
        private readonly int _stickyIconId;
        private readonly ReelEngine _regularEngine;
        /// <summary>
        /// Positions that already have an entity; Contains relies on IconIndex equality.
        /// </summary>
        private readonly List<IconIndex> _stickedIcons = new List<IconIndex>();

        public Slot190StickyIconController(ReelEngine regularEngine, int stickyIconId)
        {
            _regularEngine = regularEngine;
            _stickyIconId = stickyIconId;
        }
        
        public void Synchronize(IEnumerable<IconIndex> iconIndexes)
        {
            foreach (var index in iconIndexes)
            {
                if (!_stickedIcons.Contains(index))
                {
                    _stickedIcons.Add(index);
                    Add(index);
                }
            }
        }
        private void Add(IconIndex index)
        {
            _regularEngine.CreateStickyWildIconEntity(index.Reel, index.Line, _stickyIconId);
        }

        public void Clear()
        {
            // Nothing tracked means nothing to remove, so the engine call is skipped.
            if (_stickedIcons.Count == 0)
            {
                return;
            }

            // Removes every sticky icon entity on the engine, not just those tracked here, then
            // resets tracking.
            _regularEngine.EntitiesEngine.RemoveAllStickyIconEntities();
            _stickedIcons.Clear();
        }
    }
}
