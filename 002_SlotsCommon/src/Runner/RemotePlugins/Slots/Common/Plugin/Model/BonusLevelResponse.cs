/*
 * Spin response extended with bonus-round state: level amounts, choices, icons, prizes and loosely
 * typed extras in additionalValues. GameRestoreHack adjusts this data after a game is restored.
 */
using System.Collections.Generic;
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.BonusLevelMessage")]
    public class BonusLevelResponse : SpinGameResponse
    {
        public int bonusFinishType { get; set; }
        public int multiplayer { get; set; }
        public double levelAmount { get; set; }
        public string bonusState { get; set; }
        public double amount { get; set; }
        public int bonusMaxLevel { get; set; }
        public List<int> values { get; set; }
        public int jackpot { get; set; }
        public List<object> zIcons { get; set; }
        public double totalWin { get; set; }
        public List<object> userChoices { get; set; }
        public int winningSet { get; set; }
        public List<List<object>> savedDataByLevels { get; set; }
        public int userSelection { get; set; }
        public Dictionary<string, object> additionalValues { get; set; }
        public List<object> additionalIcons { get; set; }
        public long totalbet { get; set; }
        public List<int> icons { get; set; }
        public int failsCount { get; set; }
        public int bonusRound { get; set; }
        public double bonusWinSum { get; set; }
        public double[] bonusGamePrizes { get; set; }

        /// <summary>
        /// Clears icons when additionalValues holds the key "USER_CHOISE_IN_NEW_LEWEL" set to
        /// false; a missing key or a true value leaves icons intact. additionalValues must be
        /// non-null, and the stored value must be a boxed bool or the cast throws.
        /// </summary>
        public void GameRestoreHack()
        {
            if (additionalValues.ContainsKey("USER_CHOISE_IN_NEW_LEWEL")
                && !((bool)additionalValues["USER_CHOISE_IN_NEW_LEWEL"]))
            {
                this.icons = null;
            }

        }
    }
}
