/*
 * Builds the ordered groups of reel-engine indexes used to sequence the reel engines, where each
 * inner list is one group and the outer order is the sequence. The public Get*Indexes methods each
 * append one group to the caller's list and return that same list, so they can be chained: wild
 * first, then scatters, then GetRestIndexes, which fills in every index not yet placed. Scatter
 * and jackpot positions come from the current spin response's view reels and are converted to
 * engine indexes through the helper. GetNudgeScenarioOrdering builds a fixed column-by-column
 * order without reading the response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Model;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot361.ReelEngine
{
    public class Slot361EngineOrderBuilder
    {
        private readonly IMultiReelEngine _multiReelEngine;

        private readonly Slot361ParamsConfig _paramsConfig;
        private readonly Slot361IconsConfig _iconsConfig;

        private readonly Slot361ReelEngineHelper _engineHelper;

        private readonly IResponseProvider<Slot361MaasSpinModel> _responseProvider;

        public Slot361EngineOrderBuilder(
            IResponseProvider<Slot361MaasSpinModel> responseProvider,
            Slot361IconsConfig iconsConfig,
            Slot361ReelEngineHelper engineHelper,
            Slot361ParamsConfig paramsConfig)
        {
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _engineHelper = engineHelper;
            _paramsConfig = paramsConfig;
        }


        /// <summary>
        /// Appends a single-element group holding the engine index of the fixed middle position.
        /// </summary>
        public List<List<int>> GetWildIndex(List<List<int>> ordering)
        {
            var indexes = GetWildEngineIndex();
            ordering.Add(indexes);

            return ordering;
        }

        /// <summary>
        /// Appends one group holding every jackpot or scatter position on the current view. The
        /// group is empty when none are shown.
        /// </summary>
        public List<List<int>> GetScattersIndexes(List<List<int>> ordering)
        {
            var indexes = FindAllScatterEngineIndexes();
            ordering.Add(indexes);

            return ordering;
        }
        
        /// <summary>
        /// Same as GetScattersIndexes, but jackpot icons are not included.
        /// </summary>
        public List<List<int>> GetNonJackpotScattersIndexes(List<List<int>> ordering)
        {
            var indexes = FindNonJackpotScatterEngineIndexes();
            ordering.Add(indexes);

            return ordering;
        }

        /// <summary>
        /// Flattens every index already placed in ordering so that none of them is ordered twice.
        /// </summary>
        public List<List<int>> GetRestIndexes(List<List<int>> ordering)
        {
            var unavailableIndexes = new List<int>();
            ordering.ForEach(l => unavailableIndexes.AddRange(l));

            // When exactly fifteen indexes are already placed, the method returns null instead of
            // the list.
            if (unavailableIndexes.Count == 15)
            {
                return null;
            }

            // Ids run from 0 up to AnimEngine, excluding AnimEngine itself, and are grouped by id
            // modulo ReelCount, which makes one group per reel. For example, with ReelCount 5 and
            // AnimEngine 15, reel 0 gets 0, 5 and 10, minus any that are taken. Reels with nothing
            // left are dropped, so no empty groups are added.
            var restOrdering = Enumerable.Range(0, _paramsConfig.ReelCount)
                .Select(reelIndex =>
                    Enumerable.Range(0, _paramsConfig.AnimEngine).Where(
                            id => id % _paramsConfig.ReelCount == reelIndex && !unavailableIndexes.Contains(id))
                        .ToList()).Where(list => list.Count > 0).ToList();

            ordering.AddRange(restOrdering);

            return ordering;
        }

        private List<int> FindAllScatterEngineIndexes()
        {
            // Union merges the two icon sets and drops icon numbers that appear in both.
            var iconNumbers = _iconsConfig.JackpotIcons.Union(_iconsConfig.ScatterIcons).ToList();
            return _responseProvider.Current.ViewReels.Find(iconNumbers)
                .Select(x => _engineHelper.GetEngineIndex(x.Reel, x.Line)).ToList();
        }

        private List<int> FindNonJackpotScatterEngineIndexes()
        {
            var iconNumbers = _iconsConfig.ScatterIcons;
            return _responseProvider.Current.ViewReels.Find(iconNumbers)
                .Select(x => _engineHelper.GetEngineIndex(x.Reel, x.Line)).ToList();
        }
        
        private List<int> GetWildEngineIndex()
        {
            return new List<int>()
            {
                _engineHelper.GetEngineIndex(Slot361Constants.MiddlePosition.X, Slot361Constants.MiddlePosition.Y),
            };
        }
        
        /// <summary>
        /// Builds one group per reel i, holding i, i + ReelCount and i + 2·ReelCount. Reel 2 leaves
        /// out its i + ReelCount entry. The wild group is appended last.
        /// </summary>
        public List<List<int>> GetNudgeScenarioOrdering()
        {
            var ordering = new List<List<int>>();

            Enumerable.Range(0, _paramsConfig.ReelCount).ForEach(i =>
            {
                if(i != 2)
                {
                    ordering.Add(new List<int>() {i, i + _paramsConfig.ReelCount, i + _paramsConfig.ReelCount * 2});
                }
                else
                {
                    ordering.Add(new List<int>() {i, (i + _paramsConfig.ReelCount * 2)});
                }
            });
            ordering.Add(GetWildEngineIndex());

            return ordering;
        }
    }
}
