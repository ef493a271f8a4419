/*
 * Album checkpoint data: an id, an enabled flag, an integer location and a bundle id.
 */
namespace Slots.Common.API.Model.Album
{
    public class CheckpointsResponse
    {
        public int CheckpointId { get; set; }
        public bool Enabled { get; set; }
        public int Location { get; set; }
        public long BundleId { get; set; }
    }
}
