namespace BrivaRix.AutomationTests
{
    /// <summary>
    /// The automation-tests plugin server of an activity. Release builds carry no test plugin:
    /// the activity only holds the wrapper.
    /// </summary>
    public class TestPluginServerWrapper
    {
    }
}
