/*
 * Loads JSON from a named file, either as a typed T read under a key or as a JObject, finding the
 * file by sub-game id or through a given content manager.
 */
namespace TelmeRia.Shared.Slot.Components
{
    using Monosyne.Content;
    using Newtonsoft.Json.Linq;

    public interface ISlotConfigLoadingController
    {
        T LoadJsonFromFile<T>(int subGameId, string fileName, string key);

        JObject LoadJsonFromFile(int subGameId, string fileName);

        JObject LoadJsonFromFile(IContentManager contentManager, string fileName);
    }
}
