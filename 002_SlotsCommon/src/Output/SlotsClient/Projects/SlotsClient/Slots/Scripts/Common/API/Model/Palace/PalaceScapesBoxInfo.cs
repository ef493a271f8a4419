/*
 * Describes a box by id, an int type code and a minimum value.
 */
using System;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceScapesBoxInfo
    {
        public int BoxId { get; set; }

        public int Type { get; set; }

        public int MinValue { get; set; }
    }
}
