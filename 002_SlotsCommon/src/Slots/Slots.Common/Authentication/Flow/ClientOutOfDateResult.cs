/*
 * Login outcome for a rejected client version; the facade passes true in both of its cases.
 */
namespace Slots.Common.Authentication.Flow
{
    public class ClientOutOfDateResult : LoginFlowResult
    {
        public bool UpdateIsRequired { get; set; }
        public ClientOutOfDateResult(bool updateIsRequired)
        {
            UpdateIsRequired = updateIsRequired;
        }
    }
}
