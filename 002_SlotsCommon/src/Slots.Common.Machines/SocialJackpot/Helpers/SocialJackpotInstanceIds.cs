/*
 * Collects jackpot instance identifier strings, some written as spaced titles and some as joined
 * words. When one of them is given as the exact id to DefaultSocialJackpotTicker, it is compared
 * with the server's JackpotInstanceId by exact, case-sensitive text. Spaces, hyphens and
 * apostrophes must then match the server value character for character.
 */
namespace Slots.Common.Machines.SocialJackpot
{
    public class SocialJackpotInstanceIds
    {
        /// <summary>
        /// Both Slot340 ids share the text after the tier word and differ only in their first word.
        /// </summary>
        public const string Slot340MegaJackpotId = "Mega - Wild/Wild or Frenzy Mode";
        public const string Slot340SuperJackpotId = "Super - Wild/Wild or Frenzy Mode";
        /// <summary>
        /// Machine 379's two ids differ only in their final word, matching the two Slot379 keys in
        /// SocialJackpotConstants.
        /// </summary>
        public const string Slot379MaxiJackpotId = "PlunderingPigsSocialJackpotMaxi";
        public const string Slot379MegaJackpotId = "PlunderingPigsSocialJackpotMega";
        /// <summary>
        /// Five constants in this class hold this exact value: this one, HeftyHenSocialJackpot,
        /// BabyRedSocialJackpot, EggsplosionSocialJackpot and PuffersParadiseJackpotId. Any
        /// equality check treats all five as the same id.
        /// </summary>
        public const string KoiTrioSocialJackpotId = "Koi Trio Social Jackpot";
        public const string MegaHoldNRespinId = "Mega-Hold n Respin";
        public const string PinguinMegaJackpotId = "Pinguin Mega JP";
        public const string ProgressionWheelJackpotId = "Progression Wheel jackpot";
        public const string AquilaSocialJackpotId = "Social Jackpot";
        public const string CajunCookoutJackpotId = "Cajun Cookout Jackpot";
        public const string SecretOfTheLampSocialJackpotId = "Secret of the Lamp Social Jackpot";
        public const string CarnivalSpectacularSocialJackpot = "Carnival Spectacular Social Jackpot";
        public const string HeftyHenSocialJackpot = "Koi Trio Social Jackpot";
        public const string BabyRedSocialJackpot = "Koi Trio Social Jackpot";
        public const string SirLockALot = "SirLockSocialJackpot";
        public const string WizardsCauldronSocialJackpotId = "WizardsCauldronSocialJackpot";
        public const string HavanaDreamsSocialJackpotId = "HavanaDreamsSocialJackpot";
        public const string PorFavorSocialJackpot = "Por Favor Peppers Social Jackpot";
        public const string EggsplosionSocialJackpot = "Koi Trio Social Jackpot";
        public const string KittenCornerDeluxeMegaJackpotId = "Kitten Corner Deluxe Social Jackpot";
        public const string KittenCornerDeluxeBigMeowJackpotId = "KittenCornerDeluxeBigMeowSocialJackpot";
        public const string ItsABearJackpotId = "It's a Bear Social Jackpot";
        public const string PurrSianPharaohMegaJackpotId = "Purr-Sian Pharaoh social jackpot";
        public const string PuffersParadiseJackpotId = "Koi Trio Social Jackpot";

        /// <summary>
        /// Three distinct ids, one per tier, so each tier can be matched on its own.
        /// </summary>
        public const string RoboQueenMajorJackpotId = "Robo Queen Major Social Jackpot";
        public const string RoboQueenGrandJackpotId = "Robo Queen Grand Social Jackpot";
        public const string RoboQueenMegaJackpotId = "Robo Queen Mega Social Jackpot";
    }
}
