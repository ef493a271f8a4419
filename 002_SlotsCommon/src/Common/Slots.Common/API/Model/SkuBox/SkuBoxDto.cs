/*
 * Raw box record as serialized, with an optional bundle id and with type and subtype still kept as
 * strings.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.SkuBox
{
    public class SkuBoxDto
    {
        public long Id { get; set; }
        public bool Transparent { get; set; }
        public long? BundleId { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
    }
}
