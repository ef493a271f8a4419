/*
 * Plain pair of integer source and destination positions.
 */
namespace Slots.Common.API.Model.Machine.MultiFallenIcons
{
    public class PositionReplacement
    {
        public int SourcePosition { get; set; }
        
        public int DestinationPosition { get; set; }
    }
}
