/*
 * Declares one setter through which callers pass an Android ID string.
 */
namespace ZALVETIA.Common.UserInterface
{
    public interface IAutomationAndroidIdSetter
    {
        void SetAndroidId(string androidId);
    }
}
