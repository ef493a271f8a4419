/*
 * Config entry that carries only a key of type T.
 */
namespace Slots.Common.DynamicAssets.Model
{
    public class KeyOnlyDynamicAssetConfigDto<T>
    {
        public T Key { get; set; }
    }
}
