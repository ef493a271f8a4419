/*
 * Login outcome telling the caller to let the user pick a credential type.
 */
namespace Slots.Common.Authentication.Flow
{
    public class ChooseCredentialsResult : LoginFlowResult
    {
        public ChooseCredentialsResult(bool isReturning = false)
        {
            IsReturningUser = isReturning;
        }
    }
}
