/*
 * Builds two reel sets for each engine of a multi-engine slot, one for regular spins and one for
 * free spins, and fills each icon enumerator's starting reels. ProcessEnvironment caches the
 * multi-engine environment's parts and prepares both sets before the base processing runs.
 * Subscribe hooks the slot state's free spin start and stop, so every enumerator switches to the
 * matching set. PrepareEnumerator picks the set from the start game answer and records which
 * engines are active in the shared response holder. It then gives an active engine its slice of
 * the initial reels and an inactive one random icons.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The icon enumerators of a multi-engine slot: each engine spins its own config reels; at the start an active
    /// engine shows its part of the initial reels, an inactive one random icons (<see cref="GetIconsRandomFunc"/>).
    /// </summary>
    public class MultiEngineIconEnumeratorComponent : IconEnumeratorComponent
    {
        protected static readonly Random Random = new Random();

        protected MultiEngineMachineEnvironment _multiEnvironment = null!;
        protected MultiEngineSlotParams _multiSlotParams = null!;
        protected ReadOnlyCollection<MultiEngineReelMapping> _reelMappings = null!;
        protected ReadOnlyCollection<IIconEnumerator> _iconEnumerators = null!;
        protected MultiEngineResponseHolder _responseHolder = null!;
        /// <summary>
        /// Each set holds one prepared reel list per engine, in the same order as the icon
        /// enumerators and reel mappings, since every loop here uses one index for all of them.
        /// </summary>
        protected List<List<List<int>>> _multiRegularSpinReels = null!;
        protected List<List<List<int>>> _multiFreeSpinReels = null!;
        private SlotStateProvider _slotState = null!;

        public override void ProcessEnvironment()
        {
            // The cast throws if the environment is not a multi-engine one, and every field below
            // is read from it.
            _multiEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
            _multiSlotParams = _multiEnvironment.MultiSlotParams;
            _reelMappings = _multiEnvironment.ReelMappings;
            _iconEnumerators = _multiSlotParams.MultiIconEnumerators;
            _responseHolder = _multiEnvironment.MultiResponseHolder;
            _slotState = MachineEnvironment.SlotState;
            PrepareReels();
            base.ProcessEnvironment();
        }

        protected virtual IConfigReelsPreparer GetCofigReelsPreparer() => new DefaultConfigReelsPreparer();

        protected virtual void PrepareReels()
        {
            var preparer = GetCofigReelsPreparer();
            _multiRegularSpinReels = new List<List<List<int>>>();
            _multiFreeSpinReels = new List<List<List<int>>>();

            for (int i = 0; i < _multiEnvironment.EnginesCount; i++)
            {
                IGameConfig gameConfig = _multiEnvironment.MultiGameConfigs[i];
                IGraphicsSlotParams slotParams = _multiSlotParams.Params[i];
                // Regular reels fall back to the static config's reels when the regular spin
                // config has none. Free spin reels fall back to the regular ones, so an engine
                // without its own free spin reels spins the same reels in both modes.
                var regularReels = gameConfig.RegularSpinConfig.SpinedReels ?? gameConfig.StaticConfig.SpinedReels;
                var freeSpinReels = gameConfig.FreeSpinConfig.SpinedReels ?? regularReels;

                // Both sets go through the same preparer with the engine's own slot params, after
                // the nested lists are turned into jagged arrays.
                _multiRegularSpinReels.Add(preparer.PrepareReels(ToArray(regularReels), slotParams));
                _multiFreeSpinReels.Add(preparer.PrepareReels(ToArray(freeSpinReels), slotParams));
            }
        }

        private static int[][] ToArray(List<List<int>> reels) => reels.Select(reel => reel.ToArray()).ToArray();

        public override void Subscribe()
        {
            _slotState.StartGeneralFreeSpins += OnStartGeneralFreeSpins;
            _slotState.StopFreeSpins += OnStopFreeSpins;
        }

        public override void Unsubscribe()
        {
            _slotState.StartGeneralFreeSpins -= OnStartGeneralFreeSpins;
            _slotState.StopFreeSpins -= OnStopFreeSpins;
        }

        /// <summary>
        /// Moves every enumerator onto its engine's free spin reels, and OnStopFreeSpins moves them
        /// back, so the two handlers must stay paired.
        /// </summary>
        protected virtual void OnStartGeneralFreeSpins(SpinResponse spinResponse)
        {
            for (int i = 0; i < _iconEnumerators.Count; i++)
            {
                _iconEnumerators[i].SetSpinedReels(_multiFreeSpinReels[i]);
            }
        }

        protected virtual void OnStopFreeSpins(SpinResponse spinResponse)
        {
            for (int i = 0; i < _iconEnumerators.Count; i++)
            {
                _iconEnumerators[i].SetSpinedReels(_multiRegularSpinReels[i]);
            }
        }

        protected override void PrepareEnumerator()
        {
            List<List<int>> initialReels = ReelsProbe.ToLineReel(GetInitialReels);
            SpinResponse spinResponse = StartGameResponse;
            // Any free spins left in the start answer (TotalFreeSpins not zero) mean play resumes
            // in free spins, so the enumerators start on the free spin reels.
            bool isFreeSpins = spinResponse.TotalFreeSpins != 0;

            for (int i = 0; i < _multiEnvironment.EnginesCount; i++)
            {
                MultiEngineReelMapping reelMapping = _reelMappings[i];

                _iconEnumerators[i].SetSpinedReels(isFreeSpins ? _multiFreeSpinReels[i] : _multiRegularSpinReels[i]);
                // The flag is written into the shared response holder and then read back to choose
                // the initial reels, so other readers of the holder see the same choice.
                _responseHolder.IsActiveEngines[i] = reelMapping.IsActive(initialReels, spinResponse, null);
                // An active engine gets the cells of the full initial reels that its mapping
                // covers. An inactive engine gets random icons sized by the mapping's bounds, with
                // width as columns and height as rows.
                _iconEnumerators[i].SetInitialReels(_responseHolder.IsActiveEngines[i]
                    ? ReelsProbe.ToLineReel(reelMapping.ExtractSubViewReels(initialReels))
                    : CreateFakeInitialReels(i, reelMapping.Bounds.Width, reelMapping.Bounds.Height));
            }
        }

        /// <summary>Rows of random icons (the <paramref name="engineIndex"/> engine's, by column) for an inactive engine.</summary>
        protected List<List<int>> CreateFakeInitialReels(int engineIndex, int columns, int rows)
        {
            Func<int, int> randomIcon = GetIconsRandomFunc(engineIndex);
            // With 5 columns and 3 rows, this builds three lists of five icons, each icon drawn
            // for its own column.
            var reels = new List<List<int>>(rows);
            for (int row = 0; row < rows; row++)
            {
                var line = new List<int>(columns);
                for (int column = 0; column < columns; column++)
                {
                    line.Add(randomIcon(column));
                }
                reels.Add(line);
            }
            return reels;
        }

        /// <summary>A random icon of the engine's regular spin reels for a column.</summary>
        protected virtual Func<int, int> GetIconsRandomFunc(int index)
        {
            List<List<int>> spinReels = _multiRegularSpinReels[index];
            // Each call takes a random entry of the engine's prepared regular reels and reads from
            // it the element at the column wrapped by the first entry's length: with a first entry
            // of 5, column 7 reads index 2.
            return column => spinReels[Random.Next(spinReels.Count)][column % spinReels[0].Count];
        }
    }
}
