/*
 * Stores values of any type under string tags. Get and GetValueOrDefault share one signature, so
 * what happens on an absent tag is left to each implementation; ContainsTag lets a caller check
 * first.
 */
namespace TelmeRia.Shared.SharedServices
{
    public interface ISlotSharedDataStorage
    {
        bool ContainsTag(string tag);

        void Set<T>(string tag, T data);

        T Get<T>(string tag);

        T GetValueOrDefault<T>(string tag);

        void Clear(string tag);

        void ClearAll();
    }
}
