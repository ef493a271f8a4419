/*
 * Data shapes for requesting game packages. A request names a resource and gives a version and
 * minimum and maximum versions as strings. A response holds the resource name, a list of packages
 * (url, cache id, size, version) and an error string.
 */
using System.Collections.Generic;

namespace Slots.Common.RemoteResource.Machines.Model
{
    public class GamePackageDto
    {
        public string url { get; set; }

        public string cache_id { get; set; }

        public int size { get; set; }

        public string version { get; set; }
    }

    public class GameRequestDto
    {
        public string resource_name { get; set; }
        public string ver { get; set; }
        public string min_version { get; set; }
        public string max_version { get; set; }
    }

    public class GameResponseDto
    {
        public string resource_name { get; set; }

        public List<GamePackageDto> packages { get; set; }

        public string error { get; set; }
    }
}
