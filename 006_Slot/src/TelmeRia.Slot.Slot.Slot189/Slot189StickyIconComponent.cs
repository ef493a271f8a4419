/*
 * Tracks the pearls stuck during respins in _stickedIcons and mirrors each one as a sticky entity
 * on every chosen engine. Run sticks the newly landed pearls of the spin result while the current
 * response still has respins, and otherwise removes them all. Leaving the init game state does the
 * same sticking for a response that still has respins. Each pearl position is recorded once, so
 * repeated runs only add pearls that are new.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon.Slot189;

namespace TelmeRia.Slot.Slot.Slot189
{
    /// <summary>
    /// The pearls of slot 189's respins that stick on the reels of the given engines (the config's respins pearls):
    /// while respins run, each pearl that lands stays on its cell; when they end (or on a spin without respins) the
    /// sticky pearls are taken off. A recovered respins game gets its pearls back when the game starts.
    /// </summary>
    public class Slot189StickyIconComponent : EnvironmentComponent, IRunnerComponent
    {
        /// <summary>
        /// Icon ids treated as pearls, taken from the config's respins pearls.
        /// </summary>
        protected readonly IList<int> StickyIconIds;
        /// <summary>
        /// Indexes into the multi engine's reel engines; every stuck pearl is drawn on each of
        /// them.
        /// </summary>
        protected readonly IList<int> EngineIndexes;

        /// <summary>
        /// Pearls already stuck. It blocks duplicates and tells UnstickPearls whether there is
        /// anything to remove.
        /// </summary>
        private readonly List<IconIndex> _stickedIcons = new List<IconIndex>();

        public Slot189StickyIconComponent(Slot189Config config, IList<int> engineIndexes)
        {
            StickyIconIds = config.Respins.Pearls;
            EngineIndexes = engineIndexes;
        }

        /// <summary>
        /// Re-evaluated on each enumeration, and it needs MachineEnvironment to be a
        /// MultiEngineMachineEnvironment or the cast throws.
        /// </summary>
        private IEnumerable<ReelEngine> StickyReelEngines =>
            EngineIndexes.Select(index => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiReelEngines.ReelEngines[index]);

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.Exited += OnInitGameExited;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.Exited -= OnInitGameExited;
            }

            base.Unsubscribe();
        }

        private void OnInitGameExited()
        {
            // Only a response with a ReSpinCount above zero gets its pearls back when the init
            // game ends.
            if (LastResponse != null && LastResponse.ReSpinCount > 0)
            {
                StickPearls();
            }
        }

        public void Run(Awaiter<bool> awaiter)
        {
            if (CurrentResponse != null && CurrentResponse.ReSpinCount > 0)
            {
                StickPearls();
            }
            else
            {
                // A null response or one without respins left clears the stuck pearls.
                UnstickPearls();
            }
        }

        private void StickPearls()
        {
            // Without a spin result nothing is stuck, and pearls already stuck are kept.
            var spinResult = SpinResult;
            if (spinResult == null)
            {
                return;
            }

            foreach (var pearl in spinResult.FindIcons(StickyIconIds))
            {
                // A pearl already in the list is skipped, so a pearl that stays across respins
                // gets only one entity per engine.
                if (_stickedIcons.Contains(pearl))
                {
                    continue;
                }

                _stickedIcons.Add(pearl);
                foreach (var engine in StickyReelEngines)
                {
                    // The same reel, line and drawable index are used on every engine, so the
                    // engines show the pearl at matching cells.
                    engine.CreateStickyWildIconEntity(pearl.Reel, pearl.Line, pearl.DrawableIndex);
                }
            }
        }

        private void UnstickPearls()
        {
            // With nothing stuck, the engines are not touched.
            if (_stickedIcons.Count == 0)
            {
                return;
            }

            foreach (var engine in StickyReelEngines)
            {
                // This removes every sticky icon entity of these engines, not only the pearls this
                // component added.
                engine.EntitiesEngine.RemoveAllStickyIconEntities();
            }

            _stickedIcons.Clear();
        }
    }
}
