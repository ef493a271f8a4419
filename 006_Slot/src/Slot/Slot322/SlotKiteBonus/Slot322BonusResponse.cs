/*
 * Data types for the slot 322 kite bonus messages, all marked obsolete. The response adds a dragon
 * id, a bonus win amount, a prize result and restore data to the base bonus response. The result
 * and restore types start with empty lists and each exposes a shared Empty instance.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Model;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus
{
	[System.Obsolete]
    public class Slot322BonusResponse : BonusLevelResponse
    {
        public int DragonId { get; set; }
        public double BonusWinAmount { get; set; }
        public Slot322BonusResult PrizeResult { get; set; }
        public Slot322BonusRestore KiteBonusRestoreMessage { get; set; }
    }
	
	[System.Obsolete]
    public class Slot322BonusRestore
    {
        public Slot322BonusRestore()
        {
            KitePrizesRestoreData = new List<Bonus322RestoreModel>(0);
        }

        public List<Bonus322RestoreModel> KitePrizesRestoreData { get; set; }

        /// <summary>
        /// Empty is one shared instance, so any change to its list is seen wherever Empty is used.
        /// </summary>
        public static readonly Slot322BonusRestore Empty = new Slot322BonusRestore();
    }
	
	[System.Obsolete]
    public class Slot322BonusResult
    {
        public Slot322BonusResult()
        {
            PrizeId = 0;
            Rewards = new List<Bonus322RewardModel>(0);
        }

        public int PrizeId { get; set; }
        public List<Bonus322RewardModel> Rewards { get; set; }
        public double PrizeWinAmount { get; set; }

        /// <summary>
        /// A single shared instance, returned as the default result by the bonus processor; its
        /// list and properties are visible to every holder.
        /// </summary>
        public static readonly Slot322BonusResult Empty = new Slot322BonusResult();
    }
}
