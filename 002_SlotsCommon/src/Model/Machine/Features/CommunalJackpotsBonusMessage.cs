/*
 * Wraps a list of CommunalJackpotBonusMessage entries in one serializable container.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class CommunalJackpotsBonusMessage
    {
        public IList<CommunalJackpotBonusMessage> CommunalJackpotBonusMessages { get; set; }
    }
}
