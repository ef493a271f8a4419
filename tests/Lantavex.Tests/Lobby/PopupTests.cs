using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Scene.Components;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using Xunit;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using ZALVETIA.Common.UI.UserInterface.Popups.RateUsPopups;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;

namespace Lantavex.Tests.Lobby
{
    // The popups of the lobby (ZALVETIA.Common.UI), opened over the lobby stage of the running game through the
    // program's own path; each popup's scene is the engine stand-in's placeholder, and the test reads what the
    // program bound on its nodes.
    [Collection("Device")]
    public class PopupTests
    {
        internal static readonly TimeSpan LobbyWait = TimeSpan.FromSeconds(20);
        internal static readonly TimeSpan PopupWait = TimeSpan.FromSeconds(5);

        // The machines' out-of-coins flow (OutOfCoinsController) shows the screen factory's generic popup over the
        // current stage, with its title, its text and its button's name; its OK button closes it.
        [Fact]
        public void OutOfCoinsShowsTheGenericPopupWithItsMessage()
        {
            InLobby(container =>
            {
                var shown = container.Resolve<IOutOfCoinsController>().ShowOutOfCoinsPopupAsync(false);

                var popup = WaitForShown(container, "Generic");
                // A modal popup is shown over the lobby, which stays in the component manager (no snapshot of it).
                Assert.True(container.Resolve<IComponentManager>().Contains(((LobbyStage)container.Resolve<IStageHolder>().CurrentStage).LobbyScreen));
                Assert.Equal("OUT OF COINS", TextOf(popup, "Title"));
                Assert.Equal("You have run out of coins.\nGet more coins to keep spinning!", TextOf(popup, "Text"));
                Assert.Equal("OK", TextOf(Button(popup, "OkBtn"), "BtnName"));
                Assert.False(Button(popup, "CancelBtn").Visible);

                Button(popup, "OkBtn").Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Null(Shown(container, "Generic"));
            });
        }

        // A machine's failed request opens SlotSomethingWentWrongPopupController through the machine popup manager (the
        // blocking action queue): the screen factory's restart message over the current stage; its OK button closes it.
        [Fact]
        public void SomethingWentWrongShowsTheRestartMessage()
        {
            InLobby(container =>
            {
                var shown = container.Resolve<IMachineOpenPopupManager>().OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                    Unit.Nothing, CancellationToken.None, BlockingActionCommandType.WarningPopup, true, BlockingActionSource.Popup);

                var popup = WaitForShown(container, "Generic");
                Assert.Equal("OOPS!", TextOf(popup, "Title"));
                Assert.Equal("Something went wrong.\nPlease restart the game.", TextOf(popup, "Text"));
                Assert.Equal("OK", TextOf(Button(popup, "OkBtn"), "BtnName"));

                Button(popup, "OkBtn").Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Null(Shown(container, "Generic"));
            });
        }

        // The rate-us flow (RateUsManager's call: RateUsPopupController through the machine popup manager) shows the
        // rate-us popup's five stars; the star clicked closes it with its rating.
        [Theory]
        [InlineData("star1", LoyalRatingResult.NotLoyalRating)]
        [InlineData("star4", LoyalRatingResult.IgnoredRating)]
        [InlineData("star5", LoyalRatingResult.LoyalRating)]
        public void RateUsClosesWithTheRatingOfTheStarClicked(string star, LoyalRatingResult rating)
        {
            InLobby(container =>
            {
                var shown = container.Resolve<IMachineOpenPopupManager>().OpenPopupAsync<RateUsPopupController, Unit, LoyalRatingResult>(
                    Unit.Nothing, CancellationToken.None, BlockingActionCommandType.RateUs);

                WaitForShown(container, "StarsContainer");
                Assert.Equal(5, Enumerable.Range(1, 5).Count(i => Shown(container, $"star{i}") != null));
                Assert.IsType<ButtonNode>(Shown(container, star)).Click();
                Assert.True(RunningGame.RunFramesUntil(() => shown.IsCompleted, PopupWait), "the popup stays");
                Assert.Equal(rating, shown.Result);
                Assert.Null(Shown(container, "StarsContainer"));
            });
        }

        internal static void InLobby(Action<IContainer> job)
        {
            Android.Content.Res.AssetManager.Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
            using var server = RunningGame.StartServers();
            RunningGame.AfterFrames(LobbyWait, container =>
            {
                Assert.IsType<LobbyStage>(container.Resolve<IStageHolder>().CurrentStage);
                job(container);
            });
        }

        // The node of the id among what the component manager shows (a popup is shown as a component of its own).
        internal static AbstractNode Shown(IComponentContext container, string id)
        {
            var components = container.Resolve<IComponentManager>();
            return Enumerable.Range(0, components.Count).Select(i => components[i])
                .SelectMany(component => component.Descendants().OfType<AbstractNode>())
                .FirstOrDefault(node => node.Id == id && node.Visible);
        }

        internal static AbstractNode WaitForShown(IComponentContext container, string id)
        {
            Assert.True(RunningGame.RunFramesUntil(() => Shown(container, id) != null, PopupWait), $"no {id} shown");
            return Shown(container, id);
        }

        internal static string TextOf(AbstractNode parent, string id) =>
            parent.Descendants().OfType<AbstractTextRendererNode>().First(node => node.Id == id).Text;

        internal static ButtonNode Button(AbstractNode parent, string id) =>
            parent.Descendants().OfType<ButtonNode>().First(node => node.Id == id);
    }
}
