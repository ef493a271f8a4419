/*
 * Asset item and metadata shapes: an item holds a name, an untyped payload and an integer type,
 * while a meta item links a name to a MetaField with asset item name, asset key and image name.
 */
namespace Slots.Common.API.Model.DynamicAssets
{
    public class DynamicAssetItem
    {
        public string Name { get; set; }
        public object Data { get; set; }
        public int Type { get; set; }
    }

    public class DynamicAssetMetaItem
    {
        public string Name { get; set; }
        public MetaField Meta { get; set; }
    }

    public class MetaField
    {
        public string AssetItemName { get; set; }
        public string AssetKey { get; set; }
        public string ImageName { get; set; }
    }

    public class DynamicAssetMetaPack
    {
        public DynamicAssetMetaItem[] Data { get; set; }
    }
}
