/*
 * Groups prize records under one integer progression id; each ProgressivePrize has a coin prize,
 * an amount, an id, a jackpot id and a type string.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using SimpleJSON;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class BonusProgressivePrizeResponse
    {
        public int ProgressionId { get; set; }
        /// <summary>
        /// PrizeMessages is a concrete List and stays null until assigned.
        /// </summary>
        public List<ProgressivePrize> PrizeMessages { get; set; }
    }

    [Serializable]
    public class ProgressivePrize
    {
        public double CoinsPrize { get; set; }
        public double Amount { get; set; }
        public int Id { get; set; }
        public int JackpotId { get; set; }
        public string Type { get; set; }
    }
}
#pragma warning restore 1591
