/*
 * Reads a nested map of upgrade data, keyed first by a cell key string and then by the side
 * strings "left" and "right". From it the class builds an ordered list of upgrade steps and a set
 * of scat values reset to their initial amounts. GetUpgrades walks step indices from zero up to
 * the longest upgrade list. At each index it emits a left step and then a right step, each holding
 * that index's value for every cell that has one. UpdateToInitialValues looks up existing scat
 * values by cell position and rebuilds them with each side's initial value. Cell keys are parsed
 * the same way as in the boost icon converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Boost;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    /// <summary>
    /// Converts upgradesDto to boostUpgradesModel.
    /// </summary>
    public class Slot367BoostUpgradesProvider : ISlot367BoostUpgradesProvider
    {
        /// <summary>
        /// Inner-dictionary keys that select a side's upgrade data.
        /// </summary>
        private const string Left = "left";
        private const string Right = "right";
        
        /// <summary>
        /// Converts boostUpgradesModels to upgrade steps.
        /// </summary>
        public List<Slot367StickyIconsUpgradeStepsModel> GetUpgrades(Slot367IconBoostUpgradesDto boostUpgradesDto)
        {
            var result = new List<Slot367StickyIconsUpgradeStepsModel>();
            var iconUpgradesValues = boostUpgradesDto.IconUpgrades.Values;
            // The longest upgrade list over all cells and sides, with a null list counting as
            // zero. If no cell has any side entry, Max runs on an empty sequence and throws
            // InvalidOperationException.
            int maxStepCount = iconUpgradesValues.SelectMany(d => d.Values).Max(model => model.Upgrades?.Count ?? 0);
            // Example: cell A has three left upgrades and cell B has one right upgrade, so
            // maxStepCount is 3. Index 0 adds a left step {A} and a right step {B}. Indices 1 and
            // 2 add only left steps, because empty right steps are dropped. The result is L0, R0,
            // L1, L2.
            for (int i = 0; i < maxStepCount; i++)
            {
                AddUpgradesStepsBySide(Slot367ScatPrizeSide.LeftPrize, result, boostUpgradesDto.IconUpgrades, i);
                AddUpgradesStepsBySide(Slot367ScatPrizeSide.RightPrize, result, boostUpgradesDto.IconUpgrades, i);
            }
            return result;
        }

        /// <summary>
        /// The method replaces in the scatValuesModel all values by sticky icons with InitialValue
        /// </summary>
        public Slot367ScatValues UpdateToInitialValues(Slot367IconBoostUpgradesDto sourceBoostUpgrades, Slot367ScatValues targetScatValuesModel)
        {
            // The result holds only cells present both in the upgrade keys and in the target scat
            // values. Other target entries are not carried over, and the target itself is not
            // modified.
            var modelBoostScatValues = new List<Slot367ScatValue>();
            foreach (var boostUpgradesPosition in sourceBoostUpgrades.IconUpgrades.Keys)
            {
                Monosyne.Point searchPosition = ConvertToPosition(boostUpgradesPosition);
                var scatValueModel = targetScatValuesModel.ScatIconsValues.FirstOrDefault(s => s.Position.X == searchPosition.X
                                                                                                && s.Position.Y == searchPosition.Y);

                if (scatValueModel == null)
                {
                    continue;
                }

                var valuesBySide = new Dictionary<Slot367ScatPrizeSide, long>();

                // A side that has upgrade data takes its InitialValue. A side without it keeps the
                // prize the target already holds for that cell.
                if (sourceBoostUpgrades.IconUpgrades[boostUpgradesPosition].TryGetValue(Left, out var leftSideUpgradesDto))
                {
                    valuesBySide.Add(Slot367ScatPrizeSide.LeftPrize, leftSideUpgradesDto.InitialValue);
                }
                else
                {
                    valuesBySide.Add(Slot367ScatPrizeSide.LeftPrize, scatValueModel.PrizesByScatSide[Slot367ScatPrizeSide.LeftPrize]);
                }

                if (sourceBoostUpgrades.IconUpgrades[boostUpgradesPosition].TryGetValue(Right, out var rightSideUpgradesDto))
                {
                    valuesBySide.Add(Slot367ScatPrizeSide.RightPrize, rightSideUpgradesDto.InitialValue);
                }
                else
                {
                    valuesBySide.Add(Slot367ScatPrizeSide.RightPrize, scatValueModel.PrizesByScatSide[Slot367ScatPrizeSide.RightPrize]);
                }

                modelBoostScatValues.Add(new Slot367ScatValue(valuesBySide, searchPosition));
            }

            return new Slot367ScatValues(modelBoostScatValues);
        }

        private void AddUpgradesStepsBySide(Slot367ScatPrizeSide side, List<Slot367StickyIconsUpgradeStepsModel> upgrades, Dictionary<string, Dictionary<string, Slot367SideUpgradesDto>> iconUpgrades, int stepIndex)
        {
            var upgradeSteps = GetUpgradeSteps(side, iconUpgrades, stepIndex);
            // Empty steps are skipped, so for some indices one side adds nothing.
            if (!upgradeSteps.IsNullOrEmpty())
            {
                upgrades.Add(new Slot367StickyIconsUpgradeStepsModel(side, upgradeSteps));   
            }
        }

        private Dictionary<Monosyne.Point, long> GetUpgradeSteps(Slot367ScatPrizeSide side, Dictionary<string, Dictionary<string, Slot367SideUpgradesDto>> iconUpgrades, int stepIndex)
        {
            var data = new Dictionary<Monosyne.Point, long>();
            foreach (var upgradeSource in iconUpgrades.Keys)
            {
                if (iconUpgrades[upgradeSource].TryGetValue(side == Slot367ScatPrizeSide.LeftPrize ? Left : Right, out var upgrades))
                {
                    // Sorts the DTO's list in place by ascending value on every call. Step index i
                    // is therefore the i-th smallest value, not the order in which the server sent
                    // the steps.
                    upgrades.Upgrades?.Sort(Comparison);
                    // When Upgrades is null the lifted comparison is false, so that cell is
                    // skipped.
                    if (stepIndex < upgrades.Upgrades?.Count)
                    {
                        var step = upgrades.Upgrades.ElementAt(stepIndex);
                        // Two cell keys that parse to the same X and Y would make Add throw
                        // ArgumentException.
                        data.Add(ConvertToPosition(upgradeSource), step.Value);
                    }
                }
            }

            return data;
        }
        
        /// <summary>
        /// Ascending order by Value, with ties returning 0. List.Sort is unstable, so equal values
        /// may change order.
        /// </summary>
        private int Comparison(Slot367UpgradeStepDto x, Slot367UpgradeStepDto y)
        {
            if (x.Value < y.Value)
            {
                return -1;
            }
            else if (x.Value > y.Value)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same parsing as in the icon converter: segment 1 is X, segment 2 is Y, and short or
        /// non-numeric keys throw.
        /// </summary>
        private Monosyne.Point ConvertToPosition(string position)
        {
            // Sample input: "SticKCounter_1_1_left"
            string[] keyArr = position.Split('_');
            int positionX = int.Parse(keyArr[1]);
            int positionY = int.Parse(keyArr[2]);
            return new Monosyne.Point(positionX, positionY);
        }
    }
}
