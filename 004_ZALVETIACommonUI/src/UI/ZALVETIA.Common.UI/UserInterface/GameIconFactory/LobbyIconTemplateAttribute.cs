using System;

namespace ZALVETIA.Common.UI.UserInterface.GameIconFactory
{
    /// <summary>Names the icon template that a lobby icon type is drawn with.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LobbyIconTemplateAttribute : Attribute
    {
        public LobbyIconTemplateType TemplateType { get; }

        public LobbyIconTemplateAttribute(LobbyIconTemplateType templateType)
        {
            TemplateType = templateType;
        }
    }
}
