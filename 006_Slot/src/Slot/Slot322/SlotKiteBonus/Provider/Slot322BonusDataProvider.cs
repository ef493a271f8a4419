/*
 * Derives display data for kite bonus rewards, in place, on the response's reward objects.
 * CalculateRewardStepValues gives each reward the running total up to and including itself, and
 * copies the response amount into it. CalculateKiteSize ranks reward values in ascending order and
 * assigns each reward a size by its rank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Provider
{
    [Obsolete]
    public class Slot322BonusDataProvider
    {
        private const int BigThreshold = 3;
        private const int MediumThreshold = 2;

        public void CalculateRewardStepValues(Slot322BonusResponse bonusResponse)
        {
            // Values 10, 20 and 5 give totals 10, 30 and 35. An empty reward list changes nothing.
            double runningTotal = 0;
            
            foreach (var reward in bonusResponse.PrizeResult.Rewards)
            {
                runningTotal += reward.Value;
                reward.TotalRewardValue = runningTotal;
                reward.DragonAmount = bonusResponse.amount;
            }   
        }

        public void CalculateKiteSize(Slot322BonusResponse bonusResponse)
        {
            var rewards = bonusResponse.PrizeResult.Rewards;
            // Sorted ascending, with duplicate values kept.
            var sortedWinValues = bonusResponse.PrizeResult.Rewards.Select(r => r.Value).OrderBy(v => v).ToList();
            
            foreach (var reward in rewards)
            {
                if (reward.Jackpot)
                {
                    // Jackpot rewards are Large whatever their value.
                    reward.Size = Slot322KiteSize.Large;
                }
                else if (GetIndexOfValue(sortedWinValues, reward) <= sortedWinValues.Count() / BigThreshold)
                {
                    // With 6 rewards, integer division gives 6/3 = 2 and 6/2 = 3. Sorted indices 0
                    // to 2 are Small, index 3 is Medium, and indices 4 and 5 are Large. With a
                    // single reward, index 0 is at most 0, so it is Small.
                    reward.Size = Slot322KiteSize.Small;
                }
                else if (GetIndexOfValue(sortedWinValues, reward) <= sortedWinValues.Count() / MediumThreshold)
                {
                    reward.Size = Slot322KiteSize.Medium;
                }
                else
                {
                    reward.Size = Slot322KiteSize.Large;
                }
            }
        }

        private static int GetIndexOfValue(List<double> sortedWinValues, Bonus322RewardModel reward)
        {
            // Equal values share the index of their first occurrence, so rewards with the same
            // value always get the same size.
            return sortedWinValues.FirstIndexOf(i => i == reward.Value);
        }
    }
}
