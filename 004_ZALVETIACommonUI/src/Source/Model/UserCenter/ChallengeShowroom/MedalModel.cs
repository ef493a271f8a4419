using System;

namespace ZALVETIA.Common.Model.UserCenter.ChallengeShowroom
{
    /// <summary>
    /// A medal of the challenge showroom: when it was won and the coins it gave.
    /// </summary>
    public class MedalModel
    {
        public DateTime Date { get; set; }

        public double Coins { get; set; }
    }
}
