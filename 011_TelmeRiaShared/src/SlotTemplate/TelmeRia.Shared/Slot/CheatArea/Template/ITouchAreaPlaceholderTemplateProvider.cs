/*
 * Supplies a template string through a single parameterless method.
 */
namespace TelmeRia.Shared.Slot.CheatArea.Template
{
    public interface ITouchAreaPlaceholderTemplateProvider
    {
        string GetTemplate();
    }
}
