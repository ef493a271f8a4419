/*
 * Holds two pay tables, regular and golden, each a list of entries pairing an integer combination
 * type with a long reward. Both entry classes have the same shape and implement IAwmPayTable, so
 * code can handle either through that interface.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class AwmConfigurationResponse
    {
        public List<RegularPayTable> regularPayTable { get; set; }
        public List<GoldenPayTable> goldenPayTable { get; set; }
    }

    public class RegularPayTable : IAwmPayTable
    {
        public int combinationType { get; set; }
        public long reward { get; set; }
    }

    public class GoldenPayTable : IAwmPayTable
    {
        public int combinationType { get; set; }
        public long reward { get; set; }
    }
}
