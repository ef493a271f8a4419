/*
 * Serializable pair of public fields carrying a cap and a coin amount.
 */
using System;

namespace Slots.Common.API.Model.DepositBox
{
    [Serializable]
    public class DynamicUpdateModel
    {
        public double cap;
        public double coins;
    }
}
