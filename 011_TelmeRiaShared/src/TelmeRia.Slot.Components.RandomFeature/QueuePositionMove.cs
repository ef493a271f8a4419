/*
 * Holds one move between two queue positions as a read-only pair of integer indexes, Source and
 * Target.
 */
namespace TelmeRia.Slot.Components.RandomFeature
{
    public struct QueuePositionMove
    {
        public readonly int Source;
        public readonly int Target;

        public QueuePositionMove( int source, int target )
        {
            Source = source;
            Target = target;
        }
    }
}
