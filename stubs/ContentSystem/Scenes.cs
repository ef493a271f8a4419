// Stand-in for the ContentSystem library's scene part (ContentSystem.Scenes), which the resource factories name:
// the owner that loaded resources are tied to, so that they go when it goes.
namespace ContentSystem.Scenes
{
    public interface IDisposableOwner
    {
    }
}
