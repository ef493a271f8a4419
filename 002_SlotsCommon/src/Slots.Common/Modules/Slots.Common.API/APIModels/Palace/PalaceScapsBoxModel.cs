/*
 * Scapes box id, a request listing box ids, and a list of box benefits.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceScapesBoxDto
    {
        public int BoxId { get; set; }
    }

    public class PalaceScapesBoxInfoRequest
    {
        public int[] boxIds;
    }

    public class ScapesBoxBenefitsListDto
    {
        /// <summary>
        /// Holds ScapesBoxBenefitDto entries, one per box.
        /// </summary>
        public IList<ScapesBoxBenefitDto> Boxes { get; set; }
    }
}
