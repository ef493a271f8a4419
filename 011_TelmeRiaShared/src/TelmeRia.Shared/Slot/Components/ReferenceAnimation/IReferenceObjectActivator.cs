/*
 * Contracts for reference rendering: an activator bound to a referenced node and a render object,
 * a render object that collects scene objects, and scene objects that draw themselves.
 */
namespace TelmeRia.Slot.Components.ReferenceAnimation;

using Monosyne;
using Monosyne.Scene.V3;

using System.Diagnostics.CodeAnalysis;

internal interface IReferenceObjectActivator
{
    ControlNode ReferenceModelObject { get; }

    void Initialize(AbstractNode referencedObject, IBaseReferenceRenderObject render);
    void Start(IReferenceSceneObject info);
    /// <summary>
    /// Stop gets only a position, the same type as Remove's argument and StartPosition.
    /// </summary>
    void Stop(Vector2D startPosition);
}

public interface IBaseReferenceRenderObject
{
    void Add(IReferenceSceneObject renderedObject);

    void Remove(Vector2D start);

    AbstractNode RendererNode { get; }
}

public interface IReferenceSceneObject
{
    Vector2D StartPosition { get; }

    bool TryDrawSelf(Game game, Monosyne.Graphics.RenderContext renderContext, IBaseReferenceRenderObject render);
}
