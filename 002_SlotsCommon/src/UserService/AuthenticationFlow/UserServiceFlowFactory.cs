/*
 * Chooses between the old and new authentication and merge facades by a userServiceEnabled flag:
 * true returns the new facade, false the old one. All four facades are supplied to the
 * constructor, so both variants exist whichever one is picked. The casts give each conditional
 * expression a common interface type.
 */
namespace Slots.Common.Authentication.Flow
{
    public class UserServiceFlowFactory
    {
        private readonly AuthenticationFlowFacadeOld _oldAuthFacade;
        private readonly AuthenticationFlowFacade _authFacade;
        private readonly MergeFlowFacadeOld _oldMergeFacade;
        private readonly MergeFlowFacade _mergeFacade;

        public UserServiceFlowFactory(
            AuthenticationFlowFacadeOld oldAuthFacade,
            AuthenticationFlowFacade authFacade,
            MergeFlowFacadeOld oldMergeFacade,
            MergeFlowFacade mergeFacade)
        {
            _oldAuthFacade = oldAuthFacade;
            _authFacade = authFacade;
            _oldMergeFacade = oldMergeFacade;
            _mergeFacade = mergeFacade;
        }

        public IAuthenticationFlowFacade GetAuthFacade(bool userServiceEnabled)
        {
            return userServiceEnabled ? _authFacade : (IAuthenticationFlowFacade) _oldAuthFacade;
        }

        public IMergeFlowFacade GetMergeFacade(bool userServiceEnabled)
        {
            return userServiceEnabled ? _mergeFacade : (IMergeFlowFacade) _oldMergeFacade;
        }
    }
}
