/*
 * Identifies an external bonus game by source and game strings; its settings are kept as an
 * untyped object.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class ExternalBonusGameSkuData
    {
        public string SourceType { get; set; }

        public string SourceId { get; set; }

        public string GameType { get; set; }

        public string GameUid { get; set; }

        public object Settings { get; set; }
    }
}
