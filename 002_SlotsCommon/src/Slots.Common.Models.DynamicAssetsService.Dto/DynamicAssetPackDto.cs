using System.Collections.Generic;

namespace Slots.Common.Models.DynamicAssetsService.Dto
{
    /// <summary>
    /// The raw data of a dynamic asset pack: the assets it holds.
    /// </summary>
    public class DynamicAssetPackDto
    {
        public List<DynamicAssetPackItemDto> Assets { get; set; } = new List<DynamicAssetPackItemDto>();
    }

    /// <summary>One asset of a pack, by name.</summary>
    public class DynamicAssetPackItemDto
    {
        public string Name { get; set; }
    }
}
