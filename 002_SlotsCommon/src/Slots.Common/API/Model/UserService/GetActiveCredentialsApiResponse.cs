/*
 * Lists the credential types that are active for the account.
 */
using System.Collections.Generic;
using Slots.Common.Authentication.Model;

namespace Slots.Common.API.Model.UserService
{
    public class GetActiveCredentialsApiResponse
    {
        public IList<CredentialType> ActiveCredentialTypes { get; set; }
    }
}
