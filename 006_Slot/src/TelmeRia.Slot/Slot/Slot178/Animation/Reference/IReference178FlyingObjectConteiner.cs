using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot178.Animation.Reference
{
    /// <summary>
    /// The render node that draws slot 178's flying burst wilds, each with its angle.
    /// </summary>
    internal interface IReference178FlyingObjectConteiner
    {
        List<Slot178ReferenceFlyingObject> RenderedObjectsWithAngle { get; }
    }
}
