/*
 * Public-field pair of a source and a destination position for one move.
 */
#pragma warning disable 1591

namespace Slots.Common.API.Model.Machine.Features
{
    public class MovedPosition
    {
        public int sourcePosition;
        public int destinationPosition;
    }
}
#pragma warning restore 1591
