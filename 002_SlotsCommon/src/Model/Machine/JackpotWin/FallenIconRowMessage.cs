/*
 * Serializable holder of a single integer row id.
 */
using System;

namespace Slots.Common.API.Model.Machine.JackpotWin
{
    [Serializable]
    public class FallenIconRowMessage
    {
        public int RowId { get; set; }
    }
}
