using ZALVETIA.Common.Factories;

namespace BrivaRix.Android.Select
{
    /// <summary>The UI features of the Select store app.</summary>
    public class SelectPlatformUiFeatures : IPlatformUiFeatures
    {
    }
}
