/*
 * One sku entry: int id, double result and untyped sku data.
 */
namespace Slots.Common.API.Model.Missions.Rewards
{
    public class SkuInfoDto
    {
        public int skuId;
        public double result;
        public object skuData;
    }
}
