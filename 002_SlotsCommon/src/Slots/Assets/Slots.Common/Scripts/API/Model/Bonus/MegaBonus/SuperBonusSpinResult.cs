/*
 * Super bonus spin results as received and in flattened form. The server may put the wedges, coin
 * reward and dice roll either at the top level of SuperBonusSpinResult or inside its nested
 * SpinReward. The SuperBonusSpinResultDto constructor chooses a source for each part: wedges come
 * from SpinReward when it exists and from the top level otherwise, and the dice reward prefers the
 * top level. The coin total uses the top-level reward unless it is zero. Wedge type and jackpot
 * status strings are parsed into enums through ParseValuedEnum.
 */
using System.Collections.Generic;
using Monosyne.Ext;

namespace Slots.Common.API.Model.Bonus
{
    /// <summary>
    /// Raw result. Wedges, coin reward and dice reward can sit here directly or inside SpinReward,
    /// and the DTO sorts out which one to use.
    /// </summary>
    public class SuperBonusSpinResult : SpinResult
    {
        public SuperBonusInnerWheelResponse InnerWedge { get; set; }
        public SuperBonusOuterWheelResponse OuterWedge { get; set; }
        public long CoinReward { get; set; }
        public DiceRollRewardResponse DiceRollReward { get; set; }
        public List<int> NextGoldenWedgeIds { get; set;  }
        public SpinReward SpinReward { get; set; }
        public SuperBonusInfoResponse WheelSettings { get; set; }
    }
    
    public class DiceRollRewardResponse
    {
        public int RollOutcome { get; set; }
        public long SecondsAddedForRoll { get; set; }
        public JackpotInfoResponse JackpotInfo { get; set; }
    }
    
    public class JackpotInfoResponse
    {
        public string Status { get; set; }
        public long JackpotAddition { get; set; }
        public long JackpotPrize { get; set; }
        public long NextJackpotAddition { get; set; }
    }
    
    /// <summary>
    /// Flattened view. TotalAmount, NextGoldenWedgeIds, SpinReward and WheelSettings are get-only
    /// and are set only in the constructor. The wedges, dice reward and BonusId have public
    /// setters.
    /// </summary>
    public class SuperBonusSpinResultDto
    {
        public long BonusId { get; set; }
        public SuperBonusInnerWheelDto InnerWedge { get; set; }
        public SuperBonusOuterWheelDto OuterWedge { get; set; }
        public double TotalAmount { get; }
        public DiceRollRewardDto DiceRollReward { get; set;  }
        public List<int> NextGoldenWedgeIds { get; }
        public SpinReward SpinReward { get; }
        public SuperBonusInfoResponse WheelSettings { get; }
       
        public SuperBonusSpinResultDto(SuperBonusSpinResult spinResult)
        {
            // The choice depends only on whether SpinReward exists. When it does, its wedges are
            // used even if the top-level wedges are also filled.
            if (spinResult.SpinReward == null)
            {
                // Here the top-level InnerWedge and OuterWedge must both be non-null, or SetWedges
                // throws NullReferenceException.
                SetWedges(spinResult);
            }
            else
            {
                SetWedges(spinResult.SpinReward);
            }

            // Runs separately from the wedge choice, so the dice reward can come from the top
            // level while the wedges come from SpinReward.
            SetDiceRollReward(spinResult);

            // Examples: CoinReward 500 gives 500. CoinReward 0 with SpinReward.CoinReward 300
            // gives 300. CoinReward 0 with a null SpinReward gives 0. A real top-level reward of
            // zero cannot be told apart from a missing one.
            TotalAmount = spinResult.CoinReward != 0 ? spinResult.CoinReward : spinResult.SpinReward?.CoinReward ?? 0;
            NextGoldenWedgeIds = spinResult.NextGoldenWedgeIds;
            SpinReward = spinResult.SpinReward;
            WheelSettings = spinResult.WheelSettings;
            // Taken from the base SpinResult.
            BonusId = spinResult.BonusId;
        }

        /// <summary>
        /// The top-level DiceRollReward wins, and the early return stops the SpinReward copy from
        /// replacing it. If both are null, DiceRollReward stays null.
        /// </summary>
        private void SetDiceRollReward(SuperBonusSpinResult spinResult)
        {
            if (spinResult.DiceRollReward != null)
            {
                DiceRollReward = new DiceRollRewardDto(spinResult.DiceRollReward);
                return;
            }

            if (spinResult.SpinReward?.DiceRollReward != null)
            {
                DiceRollReward = new DiceRollRewardDto(spinResult.SpinReward?.DiceRollReward);
            }
        }

        /// <summary>
        /// Maps the nested reward's wedges. Both must be non-null. Each Type string is parsed with
        /// SuperBonusWheelType.Regular passed as the default, and the other fields are copied as
        /// they are.
        /// </summary>
        public void SetWedges(SpinReward spinResult)
        {
            InnerWedge = new SuperBonusInnerWheelDto
            {
                WedgeId = spinResult.InnerWedge.WedgeId,
                Type = spinResult.InnerWedge.Type.ParseValuedEnum(SuperBonusWheelType.Regular),
                Multiplier = spinResult.InnerWedge.Multiplier
            };

            OuterWedge = new SuperBonusOuterWheelDto
            {
                WedgeId = spinResult.OuterWedge.WedgeId,
                Type = spinResult.OuterWedge.Type.ParseValuedEnum(SuperBonusWheelType.Regular),
                Coins = spinResult.OuterWedge.Coins,
                HasDice = spinResult.OuterWedge.HasDice
            };
        }
        
        /// <summary>
        /// Same mapping, read from the top-level wedges. It is public, so a later call replaces the
        /// wedges the constructor set.
        /// </summary>
        public void SetWedges(SuperBonusSpinResult spinResult)
        {
            InnerWedge = new SuperBonusInnerWheelDto
            {
                WedgeId = spinResult.InnerWedge.WedgeId,
                Type = spinResult.InnerWedge.Type.ParseValuedEnum(SuperBonusWheelType.Regular),
                Multiplier = spinResult.InnerWedge.Multiplier
            };

            OuterWedge = new SuperBonusOuterWheelDto
            {
                WedgeId = spinResult.OuterWedge.WedgeId,
                Type = spinResult.OuterWedge.Type.ParseValuedEnum(SuperBonusWheelType.Regular),
                Coins = spinResult.OuterWedge.Coins,
                HasDice = spinResult.OuterWedge.HasDice
            };
        }
    }

    /// <summary>
    /// Nested reward block with the same wedge, coin and dice fields as the top level of
    /// SuperBonusSpinResult.
    /// </summary>
    public class SpinReward
    {
        public SuperBonusInnerWheelResponse InnerWedge { get; set; }
        public SuperBonusOuterWheelResponse OuterWedge { get; set; }
        public long CoinReward { get; set; }
        public DiceRollRewardResponse DiceRollReward { get; set; }
    }
    
    /// <summary>
    /// Converted form of a dice roll reward.
    /// </summary>
    public class DiceRollRewardDto
    {
        public int RollOutcome { get; set; }
        public long SecondsAddedForRoll { get; set; }
        public JackpotInfoDto JackpotInfo { get; set; }

        /// <summary>
        /// Copies the roll outcome and the added seconds. JackpotInfo is converted only when
        /// present and stays null otherwise. A null response throws.
        /// </summary>
        public DiceRollRewardDto(DiceRollRewardResponse response)
        {
            RollOutcome = response.RollOutcome;
            SecondsAddedForRoll = response.SecondsAddedForRoll;
            if (response.JackpotInfo != null)
            {
                JackpotInfo = new JackpotInfoDto(response.JackpotInfo);
            }
        }
    }
    
    /// <summary>
    /// Jackpot state with its status parsed into JackpotStatus.
    /// </summary>
    public class JackpotInfoDto
    {
        public JackpotStatus Status { get; set; }
        public long JackpotAddition { get; set; }
        public long JackpotPrize { get; set; }
        public long NextJackpotAddition { get; set; }
        
        public JackpotInfoDto(JackpotInfoResponse response)
        {
            // The status text is parsed with JackpotStatus.InProgress passed as the default.
            Status = response.Status.ParseValuedEnum(JackpotStatus.InProgress);
            JackpotAddition = response.JackpotAddition;
            JackpotPrize = response.JackpotPrize;
            NextJackpotAddition = response.NextJackpotAddition;
        }
    }
}
