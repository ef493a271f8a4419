/*
 * Wraps the list of raw box records that are returned together.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.SkuBox
{
    public class SkuBoxesDto
    {
        public IList<SkuBoxDto> Boxes { get; set; }
    }
}
