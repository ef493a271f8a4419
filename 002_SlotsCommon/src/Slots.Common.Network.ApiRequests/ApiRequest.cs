using Slots.Common;
using Slots.Common.Helpers;


namespace Slots.Common.Network.ApiRequests
{
    public class ApiRequest
    {
        public ApiRequest()
        {
        }

        public enum Cheat
        {
            [Value("NO_CHEAT"   )] NoCheat           = 0,
            [Value("CHEAT_BONUS")] BonusGame         = 1,
            [Value("CHEAT_FREE_SPINS")] FreeSpin     = 2,
            [Value("DECREASE_FREE_SPINS_COUNT")] SkipFreeSpins = 3,
            [Value("FINISH_RESPINS")] SkipReSpins    = 4,
            [Value("CHEAT_RANDOM_FREE_SPINS")] FreeSpinRandom = 5,
            [Value("CHEAT_WIN_DON")] WinDON          = 6,
            [Value("CHEAT_BONUS_INIT")] BonusInit    = 7,
            [Value("CHEAT_WIN_BONUS_ROUND")] WinBonusRound = 8,
            // The name the mini games give the cheat that makes the next pick win the bonus round
            [Value("CHEAT_WIN_BONUS_ROUND")] ForceBonusBig = WinBonusRound,

            [Value("CHEAT_CONFIG")]
            [CheatInfo(
                "{11,3,7,10,9,};{3,13,14,15,12,};{4,16,17,18,4,};{9,7,7,8,8,};",
                false
            )]
            CheatConfig      = 9,
            [Value("CHEAT_CONFIG")] CheatConfigFromDevice = 10,
            [Value("WIN_JACKPOT")] WinJackpot        = 11,
            [Value("SURPRISE_BONUS")] SurpriseBonus  = 12,
            [Value("FINISH_FRENZY_MODE")] FinishFrenzy = 13,
            [Value("REPLICATION_CHEAT")] ReplicationCheat = 14,
            // slot 3's cheats that stop one reel on its cheat icons (the server's names are a guess)
            [Value("CHEAT_REEL_0")] ReelSlot3Reel0 = 15,
            [Value("CHEAT_REEL_1")] ReelSlot3Reel1 = 16,
            [Value("CHEAT_REEL_2")] ReelSlot3Reel2 = 17,
            [Value("CHEAT_REEL_3")] ReelSlot3Reel3 = 18,
            [Value("CHEAT_REEL_4")] ReelSlot3Reel4 = 19,

            // the names other versions give: no cheat; the custom reels that the cheat panel sets on this device
            None = NoCheat,
            NONE = NoCheat,
            Empty = NoCheat,
            CustomReelsCheat = CheatConfigFromDevice,
            // the bonus cheat with the pick's init value (DevGameServiceDecorator's bonus choices)
            CheatBonusPick = BonusInit
        }

        public enum MaasCheat
        {
            [Value("cheat_FreeSpins")] FreeSpin,
            [Value("cheat_BonusGame")] BonusGame,
            [Value("CUSTOM_REELS")] CustomReels,
            [Value("cheat_EndFreeSpins")] EndFreeSpins,
            [Value("cheat_EndReSpins")] EndReSpins
        }
    }
}
