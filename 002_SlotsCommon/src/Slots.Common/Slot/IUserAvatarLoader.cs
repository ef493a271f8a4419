/*
 * Disposable loader that returns an avatar as a SpriteNode of a given size, either with no id or
 * for a given snId.
 */
namespace Slots.Common.Slot
{
    using System;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Scene.V3;

    public interface IUserAvatarLoader : IDisposable
    {
        Task<SpriteNode> LoadAsync(Size size);

        Task<SpriteNode> LoadAvatarAsync(Size size, string snId);
    }
}
