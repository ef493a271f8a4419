/*
 * Config entry pairing a string key with a value of type T.
 */
namespace Slots.Common.DynamicAssets.Model
{
    public class ParsedDynamicAssetConfigDto<T>
    {
        public string Key { get; set; }
        public T Value { get; set; }
    }
}
