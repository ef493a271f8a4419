/*
 * Layout templates for lobby icons: default, big, inline and tall.
 */
namespace ZALVETIA.Common.UI.UserInterface.GameIconFactory
{
    public enum LobbyIconTemplateType
    {
        Default,
        Big,
        Inline,
        Tall
    }
}
