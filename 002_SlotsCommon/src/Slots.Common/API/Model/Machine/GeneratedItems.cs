/*
 * Holds the shared spin-response model and many small payload types that other responses nest.
 * SpinGameResponse is the base of responses such as BonusLevelResponse and CollectResponse. Its
 * userStatus setter publishes a UserStatusMessage on the static UserStatusEventModel.Aggregator
 * whenever a non-null status is assigned, so each such assignment, including one made during
 * deserialization, broadcasts the floored coin balance. Apart from SpinGameResponse, only
 * BonusBoostItem, UserStatusEventModel and UserStatusMessage hold code beyond auto-properties and
 * fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Monosyne.Ext;

namespace Slots.Common.API.Model.Machine
{
	public class AverageBetItem
	{
		public double AverageBet {
			get;
			set;
		}
	}

	public class BonusBoostItem
	{
		public string BoostType {
			get;
			set;
		}

		public double BoostValue {
			get;
			set;
		}

		/// <summary>
		/// This is the only constructor, so every instance needs both values; the type has no
		/// parameterless way to be created. ScatterMiniGameBoostItem has the same shape, with
		/// settable lower-case properties instead.
		/// </summary>
		public BonusBoostItem(string boostType, double boostValue)
		{
			BoostType = boostType;
			BoostValue = boostValue;
		}
	}

	/// <summary>
	/// currentPage is a plain int beside the pages list; nothing ties it to an index or a pageId in
	/// pages or checks its range.
	/// </summary>
	public class BookItem
	{
		public List<BookPage> pages {
			get;
			set;
		}

		public int currentPage {
			get;
			set;
		}
	}

	/// <summary>
	/// Holds several per-card lists. Nothing here keeps their lengths in step, so readers should
	/// not assume that cardPrices, selectedCardIds and selectedCardIndexes line up by index.
	/// </summary>
	public class BookPage
	{
		public bool locked {
			get;
			set;
		}

		public int pageId {
			get;
			set;
		}

		public int freePickAmount {
			get;
			set;
		}

		public List<int> cardPrices {
			get; set;
		}

		public List<int> selectedCardIds {
			get; set;
		}

		public List<int> selectedCardIndexes {
			get; set;
		}

		public List<int> maxBonusPrizes {
			get;
			set;
		}

		public List<ComplexCard> complexCardMessages {
			get;
			set;
		}

		/// <summary>
		/// Both farm lists reuse FarmCardMessage from FarmCollectResponse.cs.
		/// </summary>
		public List<FarmCardMessage> farmCardMessages {
			get;
			set;
		}

		public List<FarmCardMessage> farmMarketCardMessages{
			get;
			set;
		}

		public List<BoardGameMessage> boardGameMessage {
			get;
			set;
		}

		public List<PrizeDetailsMessage> prizeDetails {
			get;
			set;
		}
	}

	public class ComplexCard
	{
		public int cardsCount {
			get;
			set;
		}

		public int collectedCardsCount {
			get;
			set;
		}
	}

	public class CountItem
	{
		public int count {
			get;
			set;
		}

		public List<int> points {
			get;
			set;
		}
	}

	/// <summary>
	/// balance is a float, which keeps about seven significant digits; 16777217, for example, is
	/// stored as 16777216.
	/// </summary>
	public class Currency
	{
		public string type {
			get;
			set;
		}

		public float balance {
			get;
			set;
		}
	}

	public class DominoFeatureItem
	{
		public List<int> dominoPath {
			get;
			set;
		}

		/// <summary>
		/// Nullable, so a missing tail (null) stays distinct from a tail of 0.
		/// </summary>
		public int? tail {
			get; set;
		}

		public List<int> generatedValues {
			get;
			set;
		}
	}

	public class DynamicIcon
	{
		public int id
		{
			get;
			set;
		}

		public int position {
			get;
			set;
		}

		public int value {
			get;
			set;
		}
	}

	/// <summary>
	/// Uses public fields rather than properties, unlike the classes around it.
	/// </summary>
	public class GrowingIconInfo
	{
		public int iconId;

		public int iconPosition;
	}

	/// <summary>
	/// Each group in jackpotBoostGroups holds its own list of multipliers. currentBoostLevel is a
	/// plain int and is not checked against the number of groups or multipliers.
	/// </summary>
	public class JackpotBoostItem
	{
		public List<JackpotBoostGroup> jackpotBoostGroups {
			get;
			set;
		}

		public int jackpotId {
			get;
			set;
		}

		public int currentBoostLevel {
			get;
			set;
		}

		public double jackpotWin {
			get;
			set;
		}
	}

	public class JackpotBoostGroup
	{
		public List<double> jackpotBoostMultipliers {
			get;
			set;
		}
	}

	/// <summary>
	/// A reward amount with the list of positions that belong to it.
	/// </summary>
	public class LockItLinkStackItem
	{
		public double reward {
			get;
			set;
		}

		public List<int> positions {
			get;
			set;
		}
		}

	public class MonopolyItem
	{
		public bool availableStep {
			get;
			set;
		}

		public int currentPosition {
			get;
			set;
		}
	}

	public class MultiplierMessageItem
	{
		public int MultiplierValue {
			get;
			set;
		}

		public bool Won {
			get;
			set;
		}
	}

	public class PaytableItem
	{
		public int id {
			get;
			set;
		}

		public string name {
			get;
			set;
		}

		public List<int> prizes {
			get;
			set;
		}
	}

	public class ProgressItem
	{
		public int id {
			get;
			set;
		}

		public int value {
			get;
			set;
		}

		public int featureBet {
			get;
			set;
		}

		public int progressId {
			get;
			set;
		}
		
	}

	public class QuestInfoResponse
	{
		public int Id {
			get;
			set;
		}

		public long Balance {
			get;
			set;
		}

		public long Prize {
			get;
			set;
		}

		public double PrizePool {
			get;
			set;
		}

		public int TaskId {
			get;
			set;
		}

		public bool TaskFinished {
			get;
			set;
		}
	}

	public class ReelAnticipationInfo
	{
		public int ReelId {
			get;
			set;
		}

		public bool Flutter {
			get;
			set;
		}

		public AnticipationMode Type {
			get;
			set;
		}
	}

	public class SocialJackpotFeatureItem
	{
		public double JackpotWin {
			get;
			set;
		}
	}

	public class SpecialIconWinItem
	{
		public int IconsCount {
			get;
			set;
		}

		public double WinAmount {
			get;
			set;
		}

		public bool Won {
			get;
			set;
		}
	}

	public class WheelPrize
	{
		public bool Mystery {
			get;
			set;
		}

		public PrizeType Type {
			get;
			set;
		}

		public double Value {
			get;
			set;
		}

		public bool Won {
			get;
			set;
		}
	}

	public class WheelPrizes
	{
		public int BetId {
			get;
			set;
		}

		public int WheelUpgradesCount {
			get;
			set;
		}

		public WheelFeatureMode ReelWheelFeatureMode {
			get;
			set;
		}

		public IList<WheelPrize> WheelFeatureMessages {
			get;
			set;
		}
	}

	/// <summary>
	/// DataContract is opt-in, so DataContractSerializer handles only the [DataMember] members; all
	/// five properties here are marked.
	/// </summary>
	[DataContract]
	public class GameFeature
	{
		[DataMember]
		public int id {
			get;
			set;
		}

		[DataMember]
		public int levelId {
			get;
			set;
		}

		[DataMember]
		public long value {
			get;
			set;
		}

		[DataMember]
		public string type {
			get;
			set;
		}

		[DataMember]
		public int betIndex {
			get;
			set;
		}
	}

	/// <summary>
	/// Serialized the same way as GameFeature; BonusLevelResponse.zIcons holds a list of these.
	/// </summary>
	[DataContract]
	public class Icon
	{
		[DataMember]
		public int position {
			get;
			set;
		}

		[DataMember]
		public int value {
			get;
			set;
		}

		[DataMember]
		public int type {
			get;
			set;
		}
	}

	/// <summary>
	/// Inherits from CollectResponse and so from SpinGameResponse, which means assigning userStatus
	/// here also publishes the user-status message.
	/// </summary>
	public class MonopolyCollectResponse : CollectResponse
	{
		public BoardGameMessage BoardMessage {
			get;
			set;
		}
	}

	public class MultiplierItem
	{
		public int Id {
			get;
			set;
		}

		public int Multiplier {
			get;
			set;
		}
	}

	/// <summary>
	/// PrizeValue is a long here, whereas the card prize types use float.
	/// </summary>
	public class PrizeDetailsMessage
	{
		public string PrizeType {
			get;
			set;
		}

		public long PrizeValue {
			get;
			set;
		}

		public int CardId {
			get;
			set;
		}
	}

	public class ProgressiveCheckpoint
	{
		public int id {
			get;
			set;
		}

		public int coordinate {
			get;
			set;
		}

		public string value {
			get;
			set;
		}

		public string winType {
			get;
			set;
		}

		public double averageBet {
			get;
			set;
		}
	}

	/// <summary>
	/// active and isActive are independent booleans, and nothing keeps them equal.
	/// </summary>
	public class ProgressiveState
	{
		public bool active {
			get;
			set;
		}

		public bool isActive {
			get;
			set;
		}

		public bool stopped {
			get;
			set;
		}

		public int currentProgress {
			get;
			set;
		}

		public int id {
			get;
			set;
		}

		public List<ProgressiveCheckpoint> checkpoints {
			get;
			set;
		}

		public double coinsPrizePool {
			get;
			set;
		}

		public int progressiveSize {
			get;
			set;
		}

		public int nextProgressiveSize {
			get;
			set;
		}
		
		public string progressiveType {
			get;
			set;
		}

		public double betValue {
			get;
			set;
		}
	}

	public class ScatterMiniGameBoostItem
	{
		public string boostType {
			get;
			set;
		}

		public double boostValue {
			get;
			set;
		}
	}

	public class ScatterMiniGameFeatures
	{
		public double progressiveMultiplier {
			get;
			set;
		}

		public int id {
			get;
			set;
		}

		public int freeSpinsMultiplier {
			get;
			set;
		}

		public int freeSpins {
			get;
			set;
		}

		public int reSpins {
			get;
			set;
		}

		public bool bonus {
			get;
			set;
		}

		public int betMultiplier
		{
			get;
			set;
		}

		public List<int> activeGameZones {
			get;
			set;
		}
	}

	/// <summary>
	/// Extends BonusLevelResponse; the member named fatures holds the per-feature settings.
	/// </summary>
	public class ScatterMiniGameMessage : BonusLevelResponse
	{
		public int choose {
			get;
			set;
		}

		public List<long> possibleWins {
			get;
			set;
		}

		public List<ScatterMiniGameFeatures> fatures {
			get;
			set;
		}

		public double progressivePrizePool {
			get;
			set;
		}

		public bool jackPotWon {
			get;
			set;
		}

		public bool proceedEvaluation {
			get;
			set;
		}

		public int innerChoice {
			get;
			set;
		}

		public ScatterMiniGameBoostItem bonusGameBoost {
			get;
			set;
		}
	}

	/// <summary>
	/// One static aggregator for the whole process, created when the type is first used and tagged
	/// "UserStatusEvent".
	/// </summary>
	public static class UserStatusEventModel
	{
		public static readonly IEventAggregator Aggregator = new EventAggregator(null){Tag = "UserStatusEvent"};
	}

	public class UserStatusMessage
	{
		/// <summary>
		/// Public but readonly, so it is assigned only by the constructor.
		/// </summary>
		public readonly long _balanceInCoins;

		public UserStatusMessage(double balanceInCoins)
		{
			// Floors before the cast, so the value rounds toward negative infinity: 1234.99 gives
			// 1234 and -0.5 gives -1, where a plain cast would give 0.
			_balanceInCoins = (long)System.Math.Floor((double)balanceInCoins);
		}
	}

	public class SpinGameResponse
	{
        /// <summary>
        /// Backing field for userStatus; the field is needed because the setter has a side effect.
        /// </summary>
        private UserInfo.UserStatus _status;

        public double depositBoxBalance {
			get;
			set;
		}

		public SpinResult spinResult {
			get;
			set;
		}

		public long bonusLevel {
			get;
			set;
		}

        public Slots.Common.API.Model.UserInfo.UserStatus userStatus
        {
            get { return _status;}
	        set
	        {
		        // A non-null status sends a UserStatusMessage built from its balanceInCoins before
		        // the field is stored, while null is stored without any message. Assigning the
		        // same status twice sends two messages, since the setter never compares with the
		        // old value.
		        if (value != null)
		            UserStatusEventModel.Aggregator.SendMessage(new UserStatusMessage(value.balanceInCoins));
		        _status = value;
			}
        }

		public Slots.Common.API.Model.UserInfo.UserLevel userLevel {
			get;
			set;
		}

		public BoostLevelUpInfo boostLevelUpInfo {
			get;
			set;
		}

		public Slots.Common.Slot.Model.LevelRewards rewards
		{
			get;
			set;
		}

		public string rateStatus
		{
			get;
			set;
		}

		public string winType
		{
			get;
			set;
		}

		public double experienceMultiplier {
			get;
			set;
		}

		public long spinTs {
			get;
			set;
		}

		public string jackpotToken {
			get;
			set;
		}

        /// <summary>
        /// Has no setter and no backing field, so on every read it is parsed again from rateStatus
        /// by ParseValuedEnum, with RateStatus.Undefined and true as the arguments.
        /// </summary>
        public RateStatus RateStatusEnum
        {
            get
            {
                return rateStatus.ParseValuedEnum(RateStatus.Undefined, true);
            }
        }

        public bool spinAsyncMode {
			get;
			set;
		}

		public bool bigWinAsyncMode {
			get;
			set;
		}

		public System.Collections.Generic.List<Slots.Common.API.Model.SkuData.BaseGameSkuRewardData> baseGameRewards {
			get;
			set;
		}
    }

	/// <summary>
	/// Spin request parameters; betMultiplierId has the same name as the field in MultiplierData.
	/// </summary>
	public class SpinRequest
	{
		public int linesCount {
			get;
			set;
		}

		public int betId {
			get;
			set;
		}

		public int betMultiplierId {
			get;
			set;
		}

		public string cheat {
			get;
			set;
		}

		public string cheatValue {
			get;
			set;
		}

		public string requestGUID {
			get;
			set;
		}
	}

	/// <summary>
	/// Pairs a bet multiplier id with its long value; both are data members.
	/// </summary>
	[DataContract]
	public class MultiplierData
	{
		[DataMember]
		public int betMultiplierId {
			get;
			set;
		}

		[DataMember]
		public long betMultiplierValue {
			get;
			set;
		}
	}
}
