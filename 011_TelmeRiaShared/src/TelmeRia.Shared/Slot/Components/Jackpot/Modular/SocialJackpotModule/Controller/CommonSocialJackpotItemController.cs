/*
 * Routes social jackpot wins to the win animations. Another player's win goes to the named or the
 * nameless animation, depending on whether the model carries a winner name. The current player's
 * win first pushes the amount through the value controller and then plays the win.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Win;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Value;
    using Slots.Common.API.Model.SocialJackpot.Model;

    /// <summary>
    /// A social jackpot of the panel: plays another player's win (by name when the server gives it) and the current
    /// player's win, whose amount the jackpot shows.
    /// </summary>
    public class CommonSocialJackpotItemController : ISocialJackpotItemController
    {
        private readonly SocialJackpotValueController _valueController;
        private readonly ISocialJackpotItemWinController _winController;

        public NamedJackpot Type { get; }

        public CommonSocialJackpotItemController(SocialJackpotValueController valueController, ISocialJackpotItemWinController winController, NamedJackpot type)
        {
            _valueController = valueController;
            _winController = winController;
            Type = type;
        }

        public Task PlayOtherWinAsync(SocialJackpotWinModel jackpot, CancellationToken token)
        {
            // A null name and an empty name both take the nameless path.
            return string.IsNullOrEmpty(jackpot.WinnerUserName)
                ? _winController.AnotherUserWinWithoutNameAsync(token)
                : _winController.AnotherUserWinAsync(jackpot.WinnerUserName, token);
        }

        public Task PlayCurrentWinAsync(long winAmount, CancellationToken token)
        {
            // The value is set before the animation starts, so the value controller's observers
            // already hold the won amount when the win plays.
            _valueController.SetValue(winAmount);
            return _winController.CurrentUserWinAsync(token);
        }
    }
}
