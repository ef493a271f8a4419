/*
 * A jackpot level that shows its prize as a full comma-separated amount instead of the base
 * class's shortened text.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
    public class Slot159JackpotLevelItem : Slot159LevelItem
    {
        public Slot159JackpotLevelItem(ControlNode scene, double multiplier) : base(scene, multiplier)
        {
        }

        public override void ChangeBet(long bet)
        {
            // The prize is bet × multiplier. For example, a bet of 100 with multiplier 50 gives
            // 5000, shown as "5,000".
            Prize =  bet * _multiplier;
            this._coins.SetText(Prize.ToCommaSeparatedString());
        }
    }
}
