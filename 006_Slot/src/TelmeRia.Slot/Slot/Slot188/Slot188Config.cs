using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TelmeRia.Shared.Slot.Config.NRE;
using TelmeRia.Slot.Slot.Slot188.Bingo;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>
    /// The custom config of slot 188: slot 125's jackpot panel values, the bingo ticket's timings (IBingoConfig) and the
    /// diamonds a ticket needs for the minor, major and grand jackpots (BingoHelper). Keys are the properties' names in
    /// camel case; the defaults are guesses (the machine's own config is not in the sources).
    /// </summary>
    public class Slot188Config : Slot125JackpotConfig, IBingoConfig
    {
        public int BingoFlyDuration { get; private set; } = 500;
        public int BonusFlyDuration { get; private set; } = 500;
        public int BingoDelayBeforePlayWinLine { get; private set; } = 300;
        public IList<bool> BingoWinLineDelayStates { get; private set; } = new[] { true, false, false };
        public int BingoWinLineDuration { get; private set; } = 100;
        public int BingoWinLineDelayDuration { get; private set; } = 500;
        public int BingoInstantPlayAmount { get; private set; } = 3;
        public int BingoInstantPlayDelay { get; private set; } = 500;

        public int DiamondsForMinorJackpot { get; private set; } = 3;
        public int DiamondsForMajorJackpot { get; private set; } = 4;
        public int DiamondsForGrandJackpot { get; private set; } = 5;

        public override void Load(JObject json)
        {
            base.Load(json);
            BingoFlyDuration = json.ReadInt("bingoFlyDuration", BingoFlyDuration);
            BonusFlyDuration = json.ReadInt("bonusFlyDuration", BonusFlyDuration);
            BingoDelayBeforePlayWinLine = json.ReadInt("bingoDelayBeforePlayWinLine", BingoDelayBeforePlayWinLine);
            BingoWinLineDelayStates = json.ReadArray("bingoWinLineDelayStates", new List<bool>(BingoWinLineDelayStates).ToArray());
            BingoWinLineDuration = json.ReadInt("bingoWinLineDuration", BingoWinLineDuration);
            BingoWinLineDelayDuration = json.ReadInt("bingoWinLineDelayDuration", BingoWinLineDelayDuration);
            BingoInstantPlayAmount = json.ReadInt("bingoInstantPlayAmount", BingoInstantPlayAmount);
            BingoInstantPlayDelay = json.ReadInt("bingoInstantPlayDelay", BingoInstantPlayDelay);
            DiamondsForMinorJackpot = json.ReadInt("diamondsForMinorJackpot", DiamondsForMinorJackpot);
            DiamondsForMajorJackpot = json.ReadInt("diamondsForMajorJackpot", DiamondsForMajorJackpot);
            DiamondsForGrandJackpot = json.ReadInt("diamondsForGrandJackpot", DiamondsForGrandJackpot);
        }
    }
}
