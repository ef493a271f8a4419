/*
 * Exposes a single read-only SceneObject from the V2 scene API.
 */
using Monosyne.Scene.V2;

namespace Slots.Common.Navigation
{
  public interface ISceneObjectHolder
  {
    SceneObject SceneObject { get; }
  }
}
