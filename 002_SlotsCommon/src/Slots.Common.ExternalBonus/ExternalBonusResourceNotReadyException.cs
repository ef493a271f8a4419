/*
 * Plain exception type whose constructor only forwards an optional message to Exception.
 */
using System;

namespace Slots.Common.ExternalBonus
{
    public class ExternalBonusResourceNotReadyException: Exception
    {
        public ExternalBonusResourceNotReadyException(string message = ""): base(message) {}
    }
}
