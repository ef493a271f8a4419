/*
 * Checks whether an in-app message has marketing content and builds that content into a canvas
 * asynchronously, returning an IDisposable handle.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.LobbyService.InApp;

namespace ZALVETIA.Common.UserInterface.Lobby.InApp
{
    public interface IMarketingAreaContentController
    {
        bool HasContent(UserMessage message);
        Task<IDisposable> CreateContentAsync(ContainerNode canvas, UserMessage message);
    }
}
