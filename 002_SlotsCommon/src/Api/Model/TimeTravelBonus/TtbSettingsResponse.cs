/*
 * Settings holding a tutorial link and background settings of multiplier, URL and default flag.
 */
namespace Slots.Common.API.Model.TimeTravelBonus
{
    public class TtbSettingsResponse
    {
        public BackgroundSettings backgroundSettings;
        public string tutorialLink;
    }
  
    public class BackgroundSettings
    {
        public int multiplier;
        public string backgroundUrl;
        public bool defaultBackground;
    }
}
