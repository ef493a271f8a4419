/*
 * Maps a content name to a path string.
 */
namespace Slots.Common.Content
{
    public interface IPathResolver
    {
        string Resolve(string name);
    }
}
