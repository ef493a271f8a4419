/*
 * Immutable box model built from raw values. Unlike SkuBoxDto, it holds parsed SkuRewards and
 * converts the type string into SkuBoxTypeEnum when it is constructed.
 */
using Monosyne.Ext;
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.API.Model.SkuBox
{
    public class SkuBoxModel
    {
	    public long Id { get; }

	    public bool Transparent { get; }

	    public SkuRewards SkuRewards { get; }

	    public SkuBoxTypeEnum Type { get; }

	    public string Subtype { get; }

	   	public SkuBoxModel(long id, bool transparent, SkuRewards skuRewards, string type, string subtype)
        {
	        Id = id;
	        Transparent = transparent;
	        SkuRewards = skuRewards;
	        // Type strings that do not parse fall back to SkuBoxTypeEnum.Unknown.
	        Type = type.ParseValuedEnum(SkuBoxTypeEnum.Unknown, true);
	        Subtype = subtype;
        }
    }
}
