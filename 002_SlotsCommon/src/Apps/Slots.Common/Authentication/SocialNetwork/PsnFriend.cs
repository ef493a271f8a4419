/*
 * Wraps a server UserResult as a friend that also fulfils the gift-entity interface. Identity and
 * profile fields read straight from the result, and gift-only members return fixed neutral values.
 * The only mutable state is Choise, which starts at None and is changed by SetAccepted or
 * SetDeclined. Equality uses id, name and SnId; ordering uses id.
 */
using Slots.Common.API.Model.TelraniaSocialNetwork;
using Slots.Common.Entities.Gifts;
using Monosyne;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class PsnFriend : IPsnFriend
    {
        private readonly UserResult _userResult;

        #region IGiftEntity realisation

        public long Id
        {
            get { return _userResult.userId; }
        }

        public string Name
        {
            get { return _userResult.userName; }
        }

        public GiftState State
        {
            get { return GiftState.None; }
            // The setter discards any value, so State always reads None.
            set
            {
                // Friend does not have any state
            }
        }

        public double Value
        {
            get { return 0; }
        }

        public bool IsAppliedByUser
        {
            // Becomes true once SetAccepted or SetDeclined has run. It never returns to false,
            // because nothing after the constructor sets Choise back to None.
            get { return Choise != UserChoise.None; }
        }

        public string SenderId { get { return null; } }

        public string GetAvatarUri(Size size)
        {
            return null;
        }

        #endregion

        #region IPsnFriend realisation

        public string SnId
        {
            get { return _userResult.userSnId; }
        }

        public int Level
        {
            get { return _userResult.level; }
        }

        public string Token
        {
            get { return _userResult.token; }
        }

        public string UserImage
        {
            get { return _userResult.userImage; }
        }

        public UserChoise Choise { get; private set; }

        public void SetAccepted()
        {
            Choise = UserChoise.Accept;
        }

        public void SetDeclined()
        {
            Choise = UserChoise.Decline;
        }

        #endregion

        public PsnFriend(UserResult userResult)
        {
            this._userResult = userResult;
            Choise = UserChoise.None;
        }

        /// <summary>
        /// Only another PsnFriend can be equal; any other gift entity type returns false.
        /// </summary>
        public bool Equals(IGiftEntity other)
        {
            if (other == null)
                return false;

            if (((object)this) == other)
                return true;

            var otherEntity = other as PsnFriend;
            return otherEntity != null && Equals(otherEntity);
        }

        public bool Equals(PsnFriend other)
        {
            if (other == null)
                return false;
            
            if (((object)this) == other)
                return true;

            // Id, Name and SnId must all match. Level, Token and Choise are ignored, so accepted
            // and undecided copies of one user compare equal.
            return Id == other.Id
                && Name == other.Name
                && SnId == other.SnId;
        }

        public int CompareTo(IGiftEntity other)
        {
            if (other is PsnFriend)
            {
                return CompareTo((PsnFriend) other);
            }
            // Any non-PsnFriend entity orders before this one in an ascending sort.
            return 1;
        }

        public int CompareTo(PsnFriend other)
        {
            // Ascending by user id, for example 5 before 12.
            return Id.CompareTo(other.Id);
        }
    }
}
