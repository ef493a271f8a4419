/*
 * Names the lobby icon sizes and maps most of them to a string key; the big and tall ones also
 * carry a layout template.
 */
using ZALVETIA.Common.UI.UserInterface.GameIconFactory;
using Monosyne.Ext;

namespace ZALVETIA.Common.UserInterface.GameIconFactory
{
    public enum LobbyIconType
    {
        [Value("")]
        Normal,

        [LobbyIconTemplate(LobbyIconTemplateType.Big)]
        [Value("Big")]
        Big,

        /// <summary>
        /// Deprecated
        /// </summary>
        [Value("Featured")]
        Featured,

        [LobbyIconTemplate(LobbyIconTemplateType.Tall)]
        [Value("Tall")]
        Tall,
        
        /// <summary>
        /// inline icon for contest widgets
        /// </summary>
        Inline
    }
}
