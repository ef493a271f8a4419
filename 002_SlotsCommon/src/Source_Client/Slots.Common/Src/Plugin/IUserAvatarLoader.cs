/*
 * Declares disposable asynchronous loading of an avatar sprite at a given size, with or without an
 * snId.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;

namespace Slots.Common.Plugin
{
  public interface IUserAvatarLoader : IDisposable
  {
    Task<SpriteNode> LoadAsync(Size size);
    Task<SpriteNode> LoadAvatarAsync(Size size, string snId);
  }
}
