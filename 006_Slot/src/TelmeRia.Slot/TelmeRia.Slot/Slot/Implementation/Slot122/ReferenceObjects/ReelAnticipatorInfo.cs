/*
 * Immutable value pairing a reel anticipator's scene container with its start position, both fixed
 * at construction.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot122.ReferenceObjects
{
    struct ReelAnticipatorInfo
    {
        public readonly Vector2D StartPosition;
        public readonly ContainerNode Scene;

        public ReelAnticipatorInfo(Vector2D startPosition, ContainerNode scene)
        {
            StartPosition = startPosition;
            Scene = scene;
        }
    }
}
