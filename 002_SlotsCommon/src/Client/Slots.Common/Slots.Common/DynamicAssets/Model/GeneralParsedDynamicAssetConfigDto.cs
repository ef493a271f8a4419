/*
 * Generic key and value pair read from a dynamic asset config.
 */
namespace Slots.Common.DynamicAssets.Model
{
    public class GeneralParsedDynamicAssetConfigDto<K, V>
    {
        public K Key { get; set; }
        public V Value { get; set; }

    }
}
