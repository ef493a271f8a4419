/*
 * Declares a disposable scene object holder that owns a hierarchic content manager and offers both
 * blocking and asynchronous loading.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Slots.Common.Navigation;

namespace Slots.Common.Scene
{
  public interface ISceneItem : ISceneObjectHolder, IDisposable
  {
    IHierarchicContentManager ContentManager { get; }
    void Load();
    Task LoadAsync();
  }
}
