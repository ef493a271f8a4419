/*
 * Exposes a list of reference anticipators and the scene node that renders them.
 */
namespace TelmeRia.Slot.ReferenceAnticipators;

using Monosyne.Scene.V3;

using System.Collections.Generic;

public interface IReferenceAnticipatorsRender
{
    List<ReferenceAnticipator> Anticipators { get; }
    AbstractNode Node { get; }
}
