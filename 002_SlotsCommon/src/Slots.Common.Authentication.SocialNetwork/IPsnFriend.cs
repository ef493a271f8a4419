/*
 * A friend candidate that is also a gift entity, with a level, a token, an image and the user's
 * accept or decline choice.
 */
using Slots.Common.Entities.Gifts;

namespace Slots.Common.Authentication.SocialNetwork
{
    public interface IPsnFriend : IGiftEntity
    {
        long Id { get; }
        string SnId { get; }
        string Name { get; }
        int Level { get; }
        string Token { get; }
        string UserImage { get; }
        UserChoise Choise { get; }

        void SetAccepted();
        void SetDeclined();
    }
}
