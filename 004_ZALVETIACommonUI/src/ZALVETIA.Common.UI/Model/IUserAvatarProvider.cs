using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Authentication;
using Slots.Common.Models;

namespace ZALVETIA.Common.Model
{
    /// <summary>
    /// Provides user avatar and loads the image in the UI container <see cref="ContainerNode"/>.
    /// Processes the following sources:
    /// * Local avatar<br/>
    /// * Default avatar<br/>
    /// * Remote package with avatars<br/>
    /// * Social Networks: Facebook, Vkontakte
    /// </summary>
    public interface IUserAvatarProvider : IDisposable
    {
        /// <summary>
        /// The event is raised when new remote package with avatars is downloaded
        /// </summary>
        event Action OnRemotePackageDownloaded;

        /// <summary>
        /// Adds user avatar (big) to the 'container' with the priority - local -> default<br/>
        /// To get full user avatar url - use GameAvatarsSet::GetLargeAvatar(imageId)
        /// </summary>
        /// <param name="container">Container for the avatar image</param>
        /// <param name="avatarId">User avatar id</param>
        /// <param name="userSnId">(optional) User social network id, used to check default avatar by user campaign</param>
        /// <param name="cancellationToken">Cancellation token</param>
        void AddBigAvatar(ContainerNode container, string avatarId, string userSnId = "", CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Adds user avatar (small) to the 'container' with the priority - local -> default<br/>
        /// To get full user avatar url - use GameAvatarsSet::GetSmallAvatar(imageId)
        /// </summary>
        /// <param name="container">Container for the avatar image</param>
        /// <param name="avatarId">User avatar id</param>
        /// <param name="userSnId">(optional) User social network id, used to check default avatar by user campaign</param>
        /// <param name="cancellationToken">Cancellation token</param>
        void AddSmallAvatar(ContainerNode container, string avatarId, string userSnId = "", CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Adds social network user avatar to the 'container'
        /// </summary>
        /// <param name="container">Container for avatar image</param>
        /// <param name="userSnId">User social net id, used to find user avatar in social net svc</param>
        /// <param name="cancellationToken">Cancellation token</param>
        void AddSocialNetworkAvatar(ContainerNode container, string userSnId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Adds user avatar (small) to the 'container' with the priority - local -> default<br/>
        /// To get full user avatar url - use GameAvatarsSet::GetSmallAvatar(imageId)
        /// </summary>
        /// <param name="container">Container for the avatar image</param>
        /// <param name="user">User info</param>
        /// <param name="cancellationToken">Cancellation token</param>
        void AddSmallAvatar(ContainerNode container, IUser user, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Adds user avatar (big) to the 'container' with the priority - local -> default<br/>
        /// To get full user avatar url - use GameAvatarsSet::GetBigAvatar(imageId)
        /// </summary>
        /// <param name="container">Container for the avatar image</param>
        /// <param name="user">User info</param>
        /// <param name="cancellationToken">Cancellation token</param>
        void AddBigAvatar(ContainerNode container, IUser user, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Loads small avatar and attaches it to the web image control
        /// </summary>
        /// <param name="webImageContainer">WebImageContainer for loading async by url</param>
        /// <param name="avatarId">Avatar file name without extension (e.g. "file")</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task</returns>
        Task AttachSmallAsync(IWebImageControl webImageContainer, string avatarId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
