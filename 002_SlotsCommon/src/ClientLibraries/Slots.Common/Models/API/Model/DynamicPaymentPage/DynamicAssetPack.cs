/*
 * A pack groups DynamicAssetItem entries under one Id; the request selects assets by an id string
 * plus resolution, aspect ratio, platform id and application version.
 */
namespace Slots.Common.API.Model.DynamicAssets
{
    public class DynamicAssetPack
    {
        public string Id { get; set; }
        public DynamicAssetItem[] Data { get; set; }
    }

    public class GetDynamicAssetsRequest
    {
        public string assetIds;
        public int resolution;
        public string aspectRatio;
        public int platformId;
        public string applicationVersion;
    }
}
