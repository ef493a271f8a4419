/*
 * Adjusts the landing animation so that, on the engine that is the current mode, special icons are
 * drawn as one plain symbol before landings are judged. At construction it merges the free-spins
 * jackpot icons, the cash multiplier icons and the extra additional icons into one list.
 * GetParameters hands the base class a wrapped reels getter instead of the original. Each time
 * that getter is called, it copies the reels and replaces every listed icon with the gold or blue
 * symbol, chosen by which config group the engine belongs to. Other engines, and engines in
 * neither group, get their reels unchanged.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot286.CashIcons;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.JackpotProgression;
using Monosyne.Components;
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot286.Landing
{
    internal class Slot286LandingAnimationComponent : ParametricLandingAnimationComponent<ParametricLandingAnimator>
    {
        /// <summary>
        /// Icons to be replaced on landing. The list is built once in the constructor, and each
        /// cell check does a linear Contains over it.
        /// </summary>
        private readonly IList<int> _freeSpinsJackpotsList;
        private readonly Slot286LandingConfig _landingConfig;

        private readonly ISlotSwitcher _slotSwitcher;

        public Slot286LandingAnimationComponent(ISlotSwitcher slotSwitcher, Slot286LandingConfig landingConfig,
                                                Slot286ExtraConfig extraFreeSpinsConfig, Slot286CashIconsConfig cashIconsConfig,
                                                Slot286JackpotProgressionConfig progressionConfig, IList<int> enginesIndexes,
                                                bool playLandingAfterStopPressed, int minIconsToWin, int[] maxIconOnReel = null, params int[] iconsIds)
            : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _slotSwitcher = slotSwitcher;
            _landingConfig = landingConfig;
            // SelectMany flattens every value collection of FreeSpinsJackpots into one sequence
            // before the two other icon lists are appended. Duplicates are kept, which only
            // repeats a Contains match.
            _freeSpinsJackpotsList =
                progressionConfig.FreeSpinsJackpots.SelectMany(i => i.Value).Concat(cashIconsConfig.MultiplierIcons).Concat(extraFreeSpinsConfig.AdditionalIcons).ToList();
        }

        protected override object[] GetParameters(TelmeRia.Core.ReelEngine reelEngine, int engineIndex, int gameSubTypeId,
                                                  System.Func<List<List<int>>> viewReelsGetter, GameComponent soundsScene,
                                                  IIconModel iconModel, bool playLandingAfterStopPressed, int[] iconsIds)
        {
            // Only the reels getter is swapped. Every other argument reaches the base unchanged.
            return base.GetParameters(reelEngine, engineIndex, gameSubTypeId, CustomizeViewReelsGetter(engineIndex, viewReelsGetter), soundsScene, iconModel, playLandingAfterStopPressed, iconsIds);
        }

        private System.Func<List<List<int>>> CustomizeViewReelsGetter(int engineIndex, System.Func<List<List<int>>> viewReelsGetter)
        {
            return () =>
            {
                // ToList builds a new outer list, but the inner reel lists are the same objects
                // viewReelsGetter returned, so SubstituteIcon writes into those inner lists.
                var result = viewReelsGetter().ToList();
                // The mode is read when the getter runs, not when it is created, so a mode switch
                // after setup still takes effect.
                if (engineIndex != _slotSwitcher.CurrentMode)
                {
                    return result;
                }

                // Gold is tested first, so an engine in both lists gets the gold symbol. With the
                // defaults, engine 3 gets 18, engine 1 gets 13, and engine 2 is left unchanged.
                if (_landingConfig.GoldEngines.Contains(engineIndex))
                {
                    SubstituteIcon(result, _landingConfig.GoldSymbol);
                }
                else if (_landingConfig.BlueEngines.Contains(engineIndex))
                {
                    SubstituteIcon(result, _landingConfig.BlueSymbol);
                }

                return result;
            };
        }

        /// <summary>
        /// Replaces, in place and cell by cell, every icon found in _freeSpinsJackpotsList with
        /// substitutedIcon.
        /// </summary>
        private void SubstituteIcon(List<List<int>> viewReels, int substitutedIcon)
        {
            for (var i = 0; i < viewReels.Count; i++)
            {
                for (var j = 0; j < viewReels[i].Count; j++)
                {
                    if (_freeSpinsJackpotsList.Contains(viewReels[i][j]))
                    {
                        viewReels[i][j] = substitutedIcon;
                    }
                }
            }
        }
    }
}
