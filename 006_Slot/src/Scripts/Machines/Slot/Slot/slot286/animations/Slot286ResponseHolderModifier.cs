/*
 * Rewrites icon ids in each engine's view reels inside the response holder, in place, before the
 * reels stop on them. For each engine index, up to three independent passes run in a fixed order.
 * The cash pass runs when the index is a key of the cash icons EnginesMapping, the jackpot pass
 * when the jackpot EnginesMapping contains it, and the extra-free-spins pass when that config's
 * mapping contains it. Each pass walks every reel and row and replaces any id in its source set
 * with one target id. Passes share the same lists, so a later pass sees ids written by an earlier
 * one.
 */
namespace TelmeRia.Slot.Slot.Slot286.Animations
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Slot.MultiEngine;
    using Slot286.CashIcons;
    using Slot286.FreeSpins;
    using Slot286.JackpotProgression;

    /// <summary>
    /// Response holder for simple logic.
    /// </summary>
    public class Slot286ResponseHolderModifier
    {
        private readonly Slot286CashIconsConfig _cashIconsConfig;
        private readonly Slot286ExtraConfig _extraFreeSpinsConfig;
        private readonly IList<int> _freeSpinsJackpotsList;
        private readonly Slot286JackpotProgressionConfig _jackpotProgressionConfig;

        /// <summary>
        /// Initializes a new instance of the <see cref="Slot286ResponseHolderModifier" /> class.
        /// </summary>
        /// <param name="progressionConfig">Jackpot progression config.</param>
        /// <param name="cashIconsConfig">Cash icons config.</param>
        /// <param name="extraFreeSpinsConfig">Extra free spins config.</param>
        public Slot286ResponseHolderModifier(
            Slot286JackpotProgressionConfig progressionConfig,
            Slot286CashIconsConfig cashIconsConfig,
            Slot286ExtraConfig extraFreeSpinsConfig)
        {
            this._jackpotProgressionConfig = progressionConfig;
            this._cashIconsConfig = cashIconsConfig;
            this._extraFreeSpinsConfig = extraFreeSpinsConfig;
            // Flattens every value list of FreeSpinsJackpots into one list, once; for {a: [1, 2],
            // b: [3]} the list is [1, 2, 3]. Later changes to the config are not seen.
            this._freeSpinsJackpotsList = progressionConfig.FreeSpinsJackpots.SelectMany(i => i.Value).ToList();
        }

        /// <summary>
        /// Modify response holder.
        /// </summary>
        /// <param name="responseHolder">Multi response holder.</param>
        public void Modify(IMultiEngineResponseHolder responseHolder)
        {
            // One entry per engine, each a list of reels holding row ids; all passes below write
            // into these lists directly.
            var engines = responseHolder.SubViewReels;

            var icon286CashIconsEnginesMappingKeys = this._cashIconsConfig.EnginesMapping.Keys;

            var jackpotProgressionEnginesMapping = this._jackpotProgressionConfig.EnginesMapping;

            var extraFreeSpinsConfigEnginesMapping = this._extraFreeSpinsConfig.EnginesMapping;

            // The loop index is the engine index that each config mapping is checked against.
            for (var index = 0; index < engines.Length; index++)
            {
                var engine = engines[index];

                // Cash substitution goes by the mapping's keys only.
                if (icon286CashIconsEnginesMappingKeys.Contains(index))
                {
                    this.SetCashSubstitute(index, engine);
                }

                if (jackpotProgressionEnginesMapping.Contains(index))
                {
                    this.SetJackpotSubstitute(engine);
                }

                if (extraFreeSpinsConfigEnginesMapping.Contains(index))
                {
                    this.SetExtraFreeSpinsSubstitute(engine);
                }
            }
        }

        /// <summary>
        /// Replaces every AdditionalIcons id with the first of IconSubstitutes; First() throws if
        /// that collection is empty, but only once a matching id is found.
        /// </summary>
        private void SetExtraFreeSpinsSubstitute(List<List<int>> engine)
        {
            for (var reelIndex = 0; reelIndex < engine.Count; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < engine[reelIndex].Count; lineIndex++)
                {
                    if (this._extraFreeSpinsConfig.AdditionalIcons.Contains(engine[reelIndex][lineIndex]))
                    {
                        engine[reelIndex][lineIndex] = this._extraFreeSpinsConfig.IconSubstitutes.First();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces multiplier icon ids with the cash id for this engine; with MultiplierIcons {20,
        /// 21} and a substitute of 30 for the engine, reel [5, 20, 21] becomes [5, 30, 30].
        /// IconSubstitutesMapping needs an entry for the index once any match is found.
        /// </summary>
        private void SetCashSubstitute(int index, List<List<int>> engine)
        {
            for (var reelIndex = 0; reelIndex < engine.Count; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < engine[reelIndex].Count; lineIndex++)
                {
                    if (this._cashIconsConfig.MultiplierIcons.Contains(engine[reelIndex][lineIndex]))
                    {
                        engine[reelIndex][lineIndex] = this._cashIconsConfig.IconSubstitutesMapping[index];
                    }
                }
            }
        }

        /// <summary>
        /// Replaces any id from the flattened free-spins jackpot list with the single GoldIcon id.
        /// </summary>
        private void SetJackpotSubstitute(List<List<int>> engine)
        {
            for (var reelIndex = 0; reelIndex < engine.Count; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < engine[reelIndex].Count; lineIndex++)
                {
                    if (this._freeSpinsJackpotsList.Contains(engine[reelIndex][lineIndex]))
                    {
                        engine[reelIndex][lineIndex] = this._jackpotProgressionConfig.GoldIcon;
                    }
                }
            }
        }
    }
}
