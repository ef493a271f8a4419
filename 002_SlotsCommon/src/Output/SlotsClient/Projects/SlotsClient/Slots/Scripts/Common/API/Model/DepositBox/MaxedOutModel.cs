/*
 * Serializable type with no members, so an instance carries no data.
 */
using System;

namespace Slots.Common.API.Model.DepositBox
{
    [Serializable]
    public class MaxedOutModel
    {
    }
}
