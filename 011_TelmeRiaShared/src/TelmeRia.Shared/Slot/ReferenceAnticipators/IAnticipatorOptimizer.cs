/*
 * Takes game components and optimizes their anticipator backgrounds and borders in two separate
 * calls.
 */
namespace TelmeRia.Slot.ReferenceAnticipators;

using Monosyne.Components;
using Monosyne.Scene.V3;

using System.Collections.Generic;

public interface IAnticipatorOptimizer
{
    void OptimizeAnticipatorBackgrounds(IEnumerable<GameComponent> objects);

    void OptimizeAnticipatorBorders(IEnumerable<GameComponent> objects);
}
