/*
 * Serializable holder with one public field for the next respin mode id.
 */
#pragma warning disable 1591

using System;

namespace Slots.Common.API.Model.Machine.Features
{
    [Serializable]
    public class NextRespinModeIdItem
    {
        public int nextRespinModeId;
    }
}
#pragma warning restore 1591
