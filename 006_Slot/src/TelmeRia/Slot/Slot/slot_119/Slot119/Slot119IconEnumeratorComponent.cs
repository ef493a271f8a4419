/*
 * Fills each reel engine's icon enumerator with its starting symbols and random spin icons.
 * PrepareEnumerator takes the initial reels and wild-reel count from the start-game response. For
 * every engine it sets the spun reels, stores the mapping's activity flag in the shared response
 * holder, and gives either real or fake initial reels. When free spins stop, the stopped symbols
 * of engines 1 and up are replaced with new fake icons. The random-icon function picks from the
 * regular pool for engine 0 and from the free-spins pool for the others.
 */
using System;
using System.Collections.Generic;

using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;

using Monosyne.Scene.V3;
using Monosyne.Ext;
using Monosyne;
using ReelsEngine;
using Monosyne.Entities;

using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot119
{
    class Slot119IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {        
        /// <summary>
        /// Icon pools used while spinning. Index 0 draws from the regular pool and every other
        /// engine from the free-spins pool (see GetIconsRandomFunc).
        /// </summary>
        readonly int[] _regularSpinFakeIcons;
        readonly int[] _freeSpinsFakeIcons;
        readonly int _wildReelIconId;

        MultiReelEngines _multiReelEngines;

        public Slot119IconEnumeratorComponent(int[] regularSpinFakeIcons, int[] freeSpinsFakeIcons, int wildReelIconId)
        {
            _regularSpinFakeIcons = regularSpinFakeIcons;
            _freeSpinsFakeIcons = freeSpinsFakeIcons;
            _wildReelIconId = wildReelIconId;
        }

        public override void Initialize()
        {
            base.Initialize();
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            _multiReelEngines = environment.MultiReelEngines;
        }

        protected override void PrepareEnumerator()
        {
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            // The initial reels and the wild-reel count both come from the start-game response, so
            // this must run once that response exists.
            var initialReel = GetInitialReels.ToLineReel();
            var response = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;
            var wildReelsCount = Slot119Helper.GetWildReelsCount(response);

            for (var engineId = 0; engineId < environment.EnginesCount; ++engineId)
            {
                var iconEnumerator = _iconEnumerators[engineId];
                iconEnumerator.SetSpinedReels(_multiRegularSpinReels[engineId]);

                var mapping = _reelMappings[engineId];

                // The flag is written to the shared response holder so other components know from
                // the start which engines are active.
                var isActive = mapping.IsActive(initialReel, response, null);
                _responseHolder.IsActiveEngines[engineId] = isActive;

                // Only an active engine 0 shows the server's real symbols, cut from its sub-view.
                // An inactive engine 0 and all other engines get random fake reels, and those
                // other engines also get wild columns.
                if (isActive && engineId == 0)
					iconEnumerator.SetInitialReels(mapping.ExtractSubViewReels(initialReel).ToLineReel());
				else
				{
					var initialReels = CreateFakeInitialReels(engineId, mapping.Bounds.Width, mapping.Bounds.Height);
                    if (engineId != 0)
                        SetWildReels(initialReels, wildReelsCount);

                    iconEnumerator.SetInitialReels(initialReels);
				}
            }
        }

        /// <summary>
        /// viewReels is indexed [row][col], and the last wildReelsCount columns of each row become
        /// the wild icon. With 5 columns and a count of 2, columns 3 and 4 are overwritten. A count
        /// of zero or less leaves the reels as they are.
        /// </summary>
        void SetWildReels(List<List<int>> viewReels, int wildReelsCount)
        {
            if (wildReelsCount < 1)
                return;

            for (int row = 0; row < viewReels.Count; row++)
            {
                for (int col = viewReels[row].Count - wildReelsCount; col < viewReels[row].Count; col++)
                    viewReels[row][col] = _wildReelIconId;
            }
        }

        protected override void OnStopFreeSpins(SpinResponse spinResponse)
        {
            base.OnStopFreeSpins(spinResponse);

            // The loop starts at 1, so engine 0 keeps its symbols. The stopped entities of every
            // other engine get fresh fake icons in place of the last free-spin result.
            for (var engineId = 1; engineId < _iconEnumerators.Count; ++engineId)
            {
                var mapping = _reelMappings[engineId];

                var columns = mapping.Bounds.Width;
                var rows = mapping.Bounds.Height;
                var engine = _multiReelEngines.ReelEngines[engineId];
                var initialReels = CreateFakeInitialReels(engineId, columns, rows);

                var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);

                for (int col = 0; col < columns; col++)
                    for (int row = 0; row < rows; row++)
                    {
                        // A cell without an entity is skipped by the null-conditional Set.
                        var entity = engine.GetStopedEntity(col, row);
                        entity?.Set(drawableIndex, initialReels[row][col]);
                    }
            }
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // The lambda ignores its argument and chooses the pool by the captured engine index.
            // The icon is drawn uniformly because Random.Next excludes the upper bound.
            return i =>
            {
                var icons = (index == 0) ? _regularSpinFakeIcons : _freeSpinsFakeIcons;
                return icons[Random.Next(0, icons.Length)];
            };
        }
    }
}
