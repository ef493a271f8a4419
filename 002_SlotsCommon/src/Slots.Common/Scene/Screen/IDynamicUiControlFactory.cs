/*
 * Asynchronously creates a UiControl subtype from a path.
 */
using System.Threading.Tasks;

namespace Slots.Common.Screen
{
    public interface IDynamicUiControlFactory
    {
        Task<T> CreateDynamicUiControlAsync<T>(string path)
            where T : UiControl;
    }
}
