/*
 * Values the two start-slot factories report as TemplateId: the animation-closed default layout
 * and the close-button layout.
 */
namespace TelmeRia.Shared.Popups.StartSlot.DynamicAssets
{
    /// <summary>
    /// Contains template IDs.
    /// </summary>
    public class DynamicAssetsStartPopupTemplates
    {
        public const string Default = "default";
        public const string WithCloseButton = "with_close_button";
    }
}
