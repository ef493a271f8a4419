/*
 * Adapts a social-network user to the game-friend interface. Identity, names, token and avatar
 * lookups are all delegated to the wrapped user. The friendship type is fixed to social network,
 * and the friend reports no profile and no user image. The gift and invite flags are the only
 * state this class can change.
 */
using Slots.Common.API;
using Slots.Common.Authentication;
using Slots.Common.Authentication.SocialNetwork;
using Monosyne;

namespace Slots.Common.Friends
{
    public class GameFriendConnectedViaSocialNetwork : IGameFriend
    {
        private readonly ISocialNetworkUser _socialNetworkUser;

        public string Id => _socialNetworkUser.Id;

        /// <summary>
        /// Returns the same social-network id as Id, so the two are always equal for this kind of
        /// friend.
        /// </summary>
        public string SnId => _socialNetworkUser.Id;

        public string FirstName => _socialNetworkUser.FirstName;

        public string LastName => _socialNetworkUser.LastName;

        public string FullName => _socialNetworkUser.FullName;

        public FriendshipEstablishingType FriendshipType => FriendshipEstablishingType.ViaSocialNetwork;

        public bool HasReceivedGift { get; set; }

        public bool UserHasProfile => false;

        public string Token => _socialNetworkUser.Token;

        public string GetAvatarUri(Size size)
        {
            return _socialNetworkUser.GetAvatarUri(size);
        }

        public string UserImage => null;

        public bool InviteHasAllreadySent { get; set; }


        public GameFriendConnectedViaSocialNetwork(ISocialNetworkUser socialNetworkUser)
        {
            _socialNetworkUser = socialNetworkUser;
        }
    }
}
