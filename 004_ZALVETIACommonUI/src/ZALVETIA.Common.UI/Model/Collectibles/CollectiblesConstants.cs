/*
 * Compile-time constants for collectibles albums: first the shared limits and defaults, then one
 * block per album. Each block holds the album's id, name, unavailable message, first set and card
 * ids, layout counts, special item type id, chest package name, and string keys for popups,
 * tutorials and walkthroughs. Every key is built from the album name, a hyphen and a suffix.
 * Because these are public consts, their values are copied into any assembly that reads them when
 * that assembly compiles, so changing one requires rebuilding those readers.
 */
namespace ZALVETIA.Common.Model.Collectibles
{
    public static class CollectiblesConstants
    {
        /// <summary>
        /// These are independent limits, and nothing here links them; for instance
        /// MaxAceCardsOnSummaryPage (1) is not tied to MaxCardsOnSummaryPage (3).
        /// </summary>
        public const int MaxSummaryPages = 5;
        public const int MaxAceCardsOnSummaryPage = 1;
        public const int MaxCardsOnSummaryPage = 3;
        public const int MaxAlbumRecompleteSuggestions = 3;
        public const int MaxPowerItemsCount = 8;
        /// <summary>
        /// A fixed 11, separate from the per-album page counts of 3 further down.
        /// </summary>
        public const int AlbumTutorialPagesCount = 11;

        public const int MaxHistoryItemsCount = 10;
        public const int MaxCardItemsPerScroll = 3;
        public const int AverageCountItemsAtChest = 5;

        public const int DefaultTypeId = 21;
        public const int DefaultTutorialChestPackageType = 1094;

        /// <summary>
        /// DefaultAceBadgeName has the same text as RomanRiddleAlbumName below: both are
        /// RomanRiddle.
        /// </summary>
        public const string DefaultPackageName = "Wooden Chest";
        public const string DefaultAceBadgeName = "RomanRiddle";
        public const int DefaultPowerItemTypeId = 87;
        /// <summary>
        /// Card type tags, all upper case; an exact string comparison against them fails for other
        /// casing, such as Ace.
        /// </summary>
        public const string PowerItemCardType = "POWER";
        public const string AceType = "ACE";
        public const string PegasusType = "PEGASUS";
        public const string GenericAlbumName = "GenericAlbum";
        /// <summary>
        /// These three general walkthrough keys carry different album prefixes: Hercules,
        /// RomanRiddle and CasinoConundrum. The RomanRiddle block below declares no star market or
        /// bingo key of its own.
        /// </summary>
        public const string BingoBoardWalkthroughType = "Hercules-BingoBoard-Walkthrough";
        public const string StarMarketWalkthroughType = "RomanRiddle-StarMarket-Walkthrough";
        public const string LuckyItemWalkthroughType = "CasinoConundrum-Lucky-Item-Walkthrough";

        /// <summary>
        /// Keeps its leading dot, so it can be appended straight to a base name: intro plus .bik
        /// gives intro.bik.
        /// </summary>
        public const string VideoFileExtension = ".bik";
        /// <summary>
        /// In milliseconds, so 3000 is three seconds, which TimeSpan.FromMilliseconds converts to a
        /// TimeSpan.
        /// </summary>
        public const int UpgradeAnimationDurationMs = 3000;
        
        /// <summary>
        /// Album ids run from 13 to 20 across the eight album blocks, one higher per block in
        /// declaration order.
        /// </summary>
        public const int RomanRiddleAlbumId = 13;
        public const string RomanRiddleAlbumName = "RomanRiddle";

        /// <summary>
        /// Each block has a user-facing unavailable message: the album title with spaces, followed
        /// by is currently unavailable.
        /// </summary>
        public const string RomanRiddleErrorMessage = "Roman Riddle is currently unavailable";
        /// <summary>
        /// Across blocks, first set ids grow by 12 each time (136, 148, 160 … 220) and first card
        /// ids grow by 153 (1767, 1920, 2073 … 2838).
        /// </summary>
        public const int RomanRiddleAlbumFirstSetId = 136;
        public const int RomanRiddleAlbumFirstCardId = 1767;
        /// <summary>
        /// Every block has 12 sets, 3 pages and 4 groups per page; 3 times 4 is 12, which matches
        /// the sets count.
        /// </summary>
        public const int RomanRiddleAlbumSetsCount = 12;
        public const int RomanRiddleAlbumPagesCount = 3;
        public const int RomanRiddleAlbumGroupsOnPage = 4;
        /// <summary>
        /// The special item type id is 103 in every album block, and the ace package name is the
        /// same Ace Chest text in every block.
        /// </summary>
        public const int RomanRiddleSpecialItemTypeId = 103;
        public const string RomanRiddleAceCardPackageName = "Ace Chest";
        /// <summary>
        /// Keys are the album name plus a suffix: here RomanRiddle-RestartPopupCounter,
        /// RomanRiddle-Tutorial and RomanRiddle-PowerItems-Walkthrough.
        /// </summary>
        public const string RomanRiddleRestartPopupCounterKey = "RomanRiddle-RestartPopupCounter";
        public const string RomanRiddleTutorialType = "RomanRiddle-Tutorial";
        public const string RomanRiddlePowerItemTutorialType = "RomanRiddle-PowerItems-Walkthrough";

        /// <summary>
        /// From this block on, each album also declares star market and bingo walkthrough keys,
        /// giving five keys per block against RomanRiddle's three.
        /// </summary>
        public const int CasinoConundrumAlbumId = 14;
        public const string CasinoConundrumAlbumName = "CasinoConundrum";

        public const string CasinoConundrumErrorMessage = "Casino Conundrum is currently unavailable";
        /// <summary>
        /// 148 is RomanRiddleAlbumFirstSetId 136 plus 12, and the first card id 1920 is 1767 plus
        /// 153.
        /// </summary>
        public const int CasinoConundrumAlbumFirstSetId = 148;
        public const int CasinoConundrumAlbumFirstCardId = 1920;
        public const int CasinoConundrumAlbumSetsCount = 12;
        public const int CasinoConundrumAlbumPagesCount = 3;
        public const int CasinoConundrumAlbumGroupsOnPage = 4;
        public const int CasinoConundrumSpecialItemTypeId = 103;
        public const string CasinoConundrumAceCardPackageName = "Ace Chest";
        public const string CasinoConundrumRestartPopupCounterKey = "CasinoConundrum-RestartPopupCounter";
        public const string CasinoConundrumTutorialType = "CasinoConundrum-Tutorial";
        public const string CasinoConundrumPowerItemTutorialType = "CasinoConundrum-PowerItems-Walkthrough";
        /// <summary>
        /// This key differs from the general StarMarketWalkthroughType above, which carries the
        /// RomanRiddle prefix; LuckyItemWalkthroughType above is the only general key with this
        /// album's prefix.
        /// </summary>
        public const string CasinoConundrumStarMarketWalkthroughType = "CasinoConundrum-StarMarket-Walkthrough";
        public const string CasinoConundrumBingoWalkthroughType = "CasinoConundrum-Bingo-Walkthrough";

        /// <summary>
        /// Crime Travel continues the pattern: id 15, first set 160 (148 + 12) and first card 2073
        /// (1920 + 153).
        /// </summary>
        public const int CrimeTravelAlbumId = 15;
        public const string CrimeTravelAlbumName = "CrimeTravel";

        public const string CrimeTravelErrorMessage = "Crime Travel is currently unavailable";
        public const int CrimeTravelAlbumFirstSetId = 160;
        public const int CrimeTravelAlbumFirstCardId = 2073;
        public const int CrimeTravelAlbumSetsCount = 12;
        public const int CrimeTravelAlbumPagesCount = 3;
        public const int CrimeTravelAlbumGroupsOnPage = 4;
        public const int CrimeTravelSpecialItemTypeId = 103;
        public const string CrimeTravelAceCardPackageName = "Ace Chest";
        public const string CrimeTravelRestartPopupCounterKey = "CrimeTravel-RestartPopupCounter";
        public const string CrimeTravelTutorialType = "CrimeTravel-Tutorial";
        public const string CrimeTravelPowerItemTutorialType = "CrimeTravel-PowerItems-Walkthrough";
        public const string CrimeTravelStarMarketWalkthroughType = "CrimeTravel-StarMarket-Walkthrough";
        public const string CrimeTravelBingoWalkthroughType = "CrimeTravel-Bingo-Walkthrough";

        /// <summary>
        /// Lantavex Ascension: id 16, first set 172 and first card 2226, each one step past Crime
        /// Travel.
        /// </summary>
        public const int LantavexAscensionAlbumId = 16;
        public const string LantavexAscensionAlbumName = "LantavexAscension";

        public const string LantavexAscensionErrorMessage = "Lantavex Ascension is currently unavailable";
        public const int LantavexAscensionAlbumFirstSetId = 172;
        public const int LantavexAscensionAlbumFirstCardId = 2226;
        public const int LantavexAscensionAlbumSetsCount = 12;
        public const int LantavexAscensionAlbumPagesCount = 3;
        public const int LantavexAscensionAlbumGroupsOnPage = 4;
        public const int LantavexAscensionSpecialItemTypeId = 103;
        public const string LantavexAscensionAceCardPackageName = "Ace Chest";
        public const string LantavexAscensionRestartPopupCounterKey = "LantavexAscension-RestartPopupCounter";
        public const string LantavexAscensionTutorialType = "LantavexAscension-Tutorial";
        public const string LantavexAscensionPowerItemTutorialType = "LantavexAscension-PowerItems-Walkthrough";
        public const string LantavexAscensionStarMarketWalkthroughType = "LantavexAscension-StarMarket-Walkthrough";
        public const string LantavexAscensionBingoWalkthroughType = "LantavexAscension-Bingo-Walkthrough";

        /// <summary>
        /// Voyage Of Discovery: id 17, first set 184 (172 + 12) and first card 2379 (2226 + 153).
        /// </summary>
        public const int VoyageOfDiscoveryAlbumId = 17;
        public const string VoyageOfDiscoveryAlbumName = "VoyageOfDiscovery";

        public const string VoyageOfDiscoveryErrorMessage = "Voyage Of Discovery is currently unavailable";
        public const int VoyageOfDiscoveryAlbumFirstSetId = 184;
        public const int VoyageOfDiscoveryAlbumFirstCardId = 2379;
        public const int VoyageOfDiscoveryAlbumSetsCount = 12;
        public const int VoyageOfDiscoveryAlbumPagesCount = 3;
        public const int VoyageOfDiscoveryAlbumGroupsOnPage = 4;
        public const int VoyageOfDiscoverySpecialItemTypeId = 103;
        public const string VoyageOfDiscoveryAceCardPackageName = "Ace Chest";
        public const string VoyageOfDiscoveryRestartPopupCounterKey = "VoyageOfDiscovery-RestartPopupCounter";
        public const string VoyageOfDiscoveryTutorialType = "VoyageOfDiscovery-Tutorial";
        public const string VoyageOfDiscoveryPowerItemTutorialType = "VoyageOfDiscovery-PowerItems-Walkthrough";
        public const string VoyageOfDiscoveryStarMarketWalkthroughType = "VoyageOfDiscovery-StarMarket-Walkthrough";
        public const string VoyageOfDiscoveryBingoWalkthroughType = "VoyageOfDiscovery-Bingo-Walkthrough";

        /// <summary>
        /// Conquest Of Love: id 18, first set 196 and first card 2532.
        /// </summary>
        public const int ConquestOfLoveAlbumId = 18;
        public const string ConquestOfLoveAlbumName = "ConquestOfLove";

        public const string ConquestOfLoveErrorMessage = "Conquest Of Love is currently unavailable";
        public const int ConquestOfLoveAlbumFirstSetId = 196;
        public const int ConquestOfLoveAlbumFirstCardId = 2532;
        public const int ConquestOfLoveAlbumSetsCount = 12;
        public const int ConquestOfLoveAlbumPagesCount = 3;
        public const int ConquestOfLoveAlbumGroupsOnPage = 4;
        public const int ConquestOfLoveSpecialItemTypeId = 103;
        public const string ConquestOfLoveAceCardPackageName = "Ace Chest";
        public const string ConquestOfLoveRestartPopupCounterKey = "ConquestOfLove-RestartPopupCounter";
        public const string ConquestOfLoveTutorialType = "ConquestOfLove-Tutorial";
        public const string ConquestOfLovePowerItemTutorialType = "ConquestOfLove-PowerItems-Walkthrough";
        public const string ConquestOfLoveStarMarketWalkthroughType = "ConquestOfLove-StarMarket-Walkthrough";
        public const string ConquestOfLoveBingoWalkthroughType = "ConquestOfLove-Bingo-Walkthrough";

        /// <summary>
        /// Conquering Glory: id 19, first set 208 and first card 2685.
        /// </summary>
        public const int ConqueringGloryAlbumId = 19;
        public const string ConqueringGloryAlbumName = "ConqueringGlory";

        public const string ConqueringGloryErrorMessage = "Conquering Glory is currently unavailable";
        public const int ConqueringGloryAlbumFirstSetId = 208;
        public const int ConqueringGloryAlbumFirstCardId = 2685;
        public const int ConqueringGloryAlbumSetsCount = 12;
        public const int ConqueringGloryAlbumPagesCount = 3;
        public const int ConqueringGloryAlbumGroupsOnPage = 4;
        public const int ConqueringGlorySpecialItemTypeId = 103;
        public const string ConqueringGloryAceCardPackageName = "Ace Chest";
        public const string ConqueringGloryRestartPopupCounterKey = "ConqueringGlory-RestartPopupCounter";
        public const string ConqueringGloryTutorialType = "ConqueringGlory-Tutorial";
        public const string ConqueringGloryPowerItemTutorialType = "ConqueringGlory-PowerItems-Walkthrough";
        public const string ConqueringGloryStarMarketWalkthroughType = "ConqueringGlory-StarMarket-Walkthrough";
        public const string ConqueringGloryBingoWalkthroughType = "ConqueringGlory-Bingo-Walkthrough";

        /// <summary>
        /// Building The Pantheon: id 20, first set 220 and first card 2838. The same steps applied
        /// once more would give id 21, first set 232 and first card 2991.
        /// </summary>
        public const int BuildingThePantheonAlbumId = 20;
        public const string BuildingThePantheonAlbumName = "BuildingThePantheon";

        public const string BuildingThePantheonErrorMessage = "Building The Pantheon is currently unavailable";
        public const int BuildingThePantheonAlbumFirstSetId = 220;
        public const int BuildingThePantheonAlbumFirstCardId = 2838;
        public const int BuildingThePantheonAlbumSetsCount = 12;
        public const int BuildingThePantheonAlbumPagesCount = 3;
        public const int BuildingThePantheonAlbumGroupsOnPage = 4;
        public const int BuildingThePantheonSpecialItemTypeId = 103;
        public const string BuildingThePantheonAceCardPackageName = "Ace Chest";
        public const string BuildingThePantheonRestartPopupCounterKey = "BuildingThePantheon-RestartPopupCounter";
        public const string BuildingThePantheonTutorialType = "BuildingThePantheon-Tutorial";
        public const string BuildingThePantheonPowerItemTutorialType = "BuildingThePantheon-PowerItems-Walkthrough";
        public const string BuildingThePantheonStarMarketWalkthroughType = "BuildingThePantheon-StarMarket-Walkthrough";
        /// <summary>
        /// All keys are plain strings, so the compiler does not check them against the other
        /// blocks' naming pattern.
        /// </summary>
        public const string BuildingThePantheonBingoWalkthroughType = "BuildingThePantheon-Bingo-Walkthrough";
    }
}
