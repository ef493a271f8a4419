/*
 * Lists jackpot info entries, each with an integer id, a type string and a float multiplier.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotInfoMaasDto
    {
        public IList<JackpotItemMaasDto> JackpotsInfo { get; set; }
    }

    public class JackpotItemMaasDto
    {
        public int JackpotId { get; set; }
        public string Type { get; set; }
        public float Multiplier { get; set; }
    }
}
