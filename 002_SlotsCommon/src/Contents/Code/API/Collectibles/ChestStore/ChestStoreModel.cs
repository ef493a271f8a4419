/*
 * Data for the chest store and the star converter. The server responses OptionsResponse and
 * ConvertResponse give the next conversion as a relative integer, TimeToNextConversion. The
 * immutable ConvertOptions and ConvertInfo instead hold an absolute DateTime, NextConvertTime.
 * ConvertRequest carries a single option id, and OptionTypes names the one option type defined
 * here. The balance, history, tutorial and album-restart responses are plain property bags.
 */
using System.Linq;
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles.ChestStore
{
    public class AlbumRestartConfigResponse
    {
        public string OptionType { get; set; }
        public int SourceId { get; set; }
        public long CoinsReward { get; set; }
        public int StarsBalance { get; set; }

        /// <summary>
        /// Writes every property as a "name: value" pair separated by single spaces, for example
        /// "OptionType: CHEST SourceId: 3 CoinsReward: 500 StarsBalance: 20". Because it uses
        /// nameof, the labels follow any renamed property.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(OptionType)}: {OptionType}" +
                   $" {nameof(SourceId)}: {SourceId}" +
                   $" {nameof(CoinsReward)}: {CoinsReward}" +
                   $" {nameof(StarsBalance)}: {StarsBalance}";
        }
    }

    public class ChestHistory
    {
        public IList<ChestHistoryInfo> ChestsHistory { get; set; }
    }

    public class ChestHistoryInfo
    {
        public int PackageId { get; set; }
        public long TimeStamp { get; set; }
        public string TriggerType { get; set; }
        public IEnumerable<int> ReceivedCardIds { get; set; }
        public int AddedStars { get; set; }
        public long CoinsReward { get; set; }
    }

    public class ChestOption
    {
        public int OptionId { get; set; }
        public string OptionType { get; set; }
        public int SourceId { get; set; }
        public int Price { get; set; }
        public long CoinsReward { get; set; }
    }

    /// <summary>
    /// Immutable: every value is set once in the constructor. CardIds keeps the sequence reference
    /// it was given, so a lazy sequence passed in runs again on each enumeration.
    /// </summary>
    public class ConvertInfo
    {
        public IEnumerable<int> CardIds { get; }
        public long Coins { get; }
        public DateTime NextConvertTime { get; }
        public string RequestId { get; }

        public ConvertInfo(IEnumerable<int> cardIds, long coins, DateTime nextConvertTime, string requestId)
        {
            CardIds = cardIds;
            Coins = coins;
            NextConvertTime = nextConvertTime;
            RequestId = requestId;
        }
    }

    public class ConvertOptions
    {
        public IEnumerable<ChestOption> Options { get; }
        public DateTime NextConvertTime { get; }

        /// <summary>
        /// One shared instance with no options, the converter unavailable, NextConvertTime at
        /// DateTime.MinValue and a threshold of 0. Every use gets the same object, unlike an
        /// expression-bodied factory.
        /// </summary>
        public static ConvertOptions Empty = new ConvertOptions(Enumerable.Empty<ChestOption>(), false, DateTime.MinValue, 0);
        public bool StarConverterAvailable { get; }
        public int AvailabilityThreshold { get; }

        /// <summary>
        /// The parameter order differs from the order the properties are declared in. Positional
        /// calls must pass the options, the availability flag, the time and then the threshold.
        /// </summary>
        public ConvertOptions(IEnumerable<ChestOption> options, bool starConverterAvailable, DateTime nextConvertTime,
                              int availabilityThreshold)
        {
            Options = options;
            StarConverterAvailable = starConverterAvailable;
            NextConvertTime = nextConvertTime;
            AvailabilityThreshold = availabilityThreshold;
        }
    }

    public class ConvertRequest
    {
        public int optionId;
    }

    public class ConvertResponse
    {
        public IEnumerable<int> CardIds { get; set; }
        public long Coins { get; set; }
        public int TimeToNextConversion { get; set; }
        public string RequestId { get; set; }
    }

    public class OptionsResponse
    {
        public IEnumerable<ChestOption> Options { get; set; }
        public int TimeToNextConversion { get; set; }
        public bool StarConverterAvailable { get; set; }
        public int AvailabilityThreshold { get; set; }
    }

    public class OptionTypes
    {
        public const string Chest = "CHEST";
    }

    public class PackageBalanceRequest
    {
        public string collectiblesRequestId;
        public IEnumerable<int> receivedCardIds;
    }

    public class PackageBalanceResponse
    {
        public Dictionary<int, int> AppliedMultipliers { get; set; }

        public int StarsBalance { get; set; }
    }

    public class StarsBalanceResponse
    {
        /// <summary>
        /// Declared as long here, while StarsBalance is an int in PackageBalanceResponse and
        /// AlbumRestartConfigResponse.
        /// </summary>
        public long StarsBalance { get; set; }
    }

    public class TutorialRewardResponse
    {
        public IEnumerable<int> CardIds { get; set; }
        public int CardPackageId { get; set; }
        public string RequestId { get; set; }
    }

    public class TutorialStatusResponse
    {
        public bool ShowTutorial { get; set; }
    }
}
