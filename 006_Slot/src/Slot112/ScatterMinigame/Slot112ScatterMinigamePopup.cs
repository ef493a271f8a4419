/*
 * Specializes the scatter pick popup. When a button is pressed, that button's response entry
 * chooses either a multiplier reveal or a jackpot sequence. In the jackpot sequence, a particle
 * flies from the button to a center point and the total-win background animates. Afterwards the
 * other buttons are labeled with their values and dimmed, and after two seconds the jackpot flag
 * and prize are passed to the win-popup callback set through WithWinPopup. Numbers are shortened
 * with K and M suffixes.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.PopupsComponents.Scatter;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot112.ProgressPanel;

namespace TelmeRia.Slot.Slot.Slot112.ScatterMinigame
{
    public class Slot112ScatterMinigamePopup : ScatterMinigamePopupV3
    {
        #region Constants

        private const int WaitDuration = 1000;

        private const int ShowWinPopupDelay = 2000;

        private const int Thousand = 1000;
        private const int Million = 1000000;

        private const int FlyFromPepperDuration = 500;

        private const string FlyParticle = "fly_partical";
        private const string WinFlyPoint = "point_center";

        private const string JackpotText = "JACKPOT!";

        private const string PepperSounds = "sounds_item";

        private const string JackpotState = "jackpot"; 

        #endregion

        private System.Func<bool, long, Task> _winPopupDelegate;

        public Slot112ScatterMinigamePopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Fluent setter; without it, ShowWinPopup just returns a completed task.
        /// </summary>
        public Slot112ScatterMinigamePopup WithWinPopup(System.Func<bool, long, Task> winPopup)
        {
            _winPopupDelegate = winPopup;

            return this;
        }

        public void ConfigurePopupComponents(double winAmount)
        {
            _sceneObject.BfSearch<BitmapTextNode>("totalwin_text").TextRenderer.Text = winAmount.ToCommaSeparatedString();
        }

        protected override Task ProcessButtonClickAsync(TelmeRia.Core.ReelNetAPI.Model.ScatterResponse result)
        {
            // The pressed button's position in Buttons selects its ScatterInfos entry, so both
            // lists must share the same order.
            var multiplier = result.ScatterInfos[Buttons.IndexOf(PressedButton)].ProgressiveMultiplier;

            ControlNode pepperSound = _sceneObject.BfSearch<ControlNode>(PepperSounds);

            if (!result.JackpotWon)
            {
                return BuildMultiplierAnimation(multiplier, pepperSound);
            }
            else
            {
                return BuildJackpotAnimation(pepperSound);
            }
        }

        private Task BuildMultiplierAnimation(double multiplier, ControlNode pepperSound)
        {
            SetButtonText(PressedButton, ToRoundedString(multiplier));

            // Waits for the pepper's down state, then starts both win states together and holds
            // for the button's win duration plus one second.
            return StartActionAsync(new SequenceInterval(
                pepperSound.PostStateMachineEventAndWait("down"),
                new ParallelInterval
                (
                    new FuncIntervalAction(() => pepperSound.PostStateMachineEvent("win")),
                    new FuncIntervalAction(() => PressedButton.PostStateMachineEvent("win")),
                    new EmptyIntervalAction(PressedButton.GetStateActionDuration("win") + WaitDuration)
                )));
        }

        private Task BuildJackpotAnimation(ControlNode pepperSound)
        {
            SetButtonText(PressedButton, JackpotText);
           
            ControlNode particle = _sceneObject.BfSearch<ControlNode>(FlyParticle);
            ControlNode bgTotalWin = _sceneObject.BfSearch<ControlNode>("total_win");
            
            // After the down state, starts both jackpot states and waits the button's win duration
            // plus 500 ms. It then moves the particle onto the button over 500 ms, switches it to
            // fly, moves it to the center point over one second, resets it, and waits for the
            // total-win animation.
            return StartActionAsync(new SequenceInterval(
                pepperSound.PostStateMachineEventAndWait("down"),
                new FuncIntervalAction(() =>
                {
                    PressedButton.PostStateMachineEvent(JackpotState);
                    pepperSound.PostStateMachineEvent(JackpotState);
                }),
                new EmptyIntervalAction(PressedButton.GetStateActionDuration("win")),
                new EmptyIntervalAction(FlyFromPepperDuration),
                new MoveToObject(particle, PressedButton)
                         .WithDuration(FlyFromPepperDuration)
                         .WithInterpolateFunction(Vector2D.LinearInterpolation),
                new FuncIntervalAction(() => particle.PostStateMachineEvent("fly")),
                new MoveToObject(particle, _sceneObject.BfSearch<AbstractNode>(WinFlyPoint))
                         .WithDuration(1000)
                         .WithInterpolateFunction(Vector2D.LinearInterpolation),
                new FuncIntervalAction(() => particle.PostStateMachineEvent("default")),
                bgTotalWin.PostStateMachineEventAndWait("win")));
        }

        protected override async Task ProcessFinishSequenceAsync(TelmeRia.Core.ReelNetAPI.Model.ScatterResponse clickResult, int selectedIndex)
        {
            // Only the unselected buttons are relabeled; a multiplier of zero or less shows the
            // jackpot text.
            for (int i = 0; i < Buttons.Count; i++)
            {
                if (i != selectedIndex)
                {
                    string scatterText = clickResult.ScatterInfos[i].ProgressiveMultiplier > 0 ?
                        ToRoundedString(clickResult.ScatterInfos[i].ProgressiveMultiplier) :
                        JackpotText;

                    SetButtonText(Buttons[i], scatterText);

                    Buttons[i].PostStateMachineEvent("dimmed");
                }
            }

            // The two-second pause runs on the frame pulse and honours the popup's cancellation
            // token.
            await GameTimer.Wait(ShowWinPopupDelay, FramePulse, _cancelationToken);

            _sceneObject.BfSearch<ControlNode>("bg_sounds").PostStateMachineEvent("default");

            // The prize is cast to long, dropping any fraction.
            await ShowWinPopup(clickResult.JackpotWon, (long)clickResult.ProgressivePrize);
        }

        private Task ShowWinPopup(bool isWonJackpot, long winAmount)
        {
            return _winPopupDelegate != null ? _winPopupDelegate(isWonJackpot, winAmount) : Task.FromResult(true);
        }

        private void SetButtonText(ButtonNode button, string text)
        {
            // Every bitmap text node in the button gets the same text.
            foreach (var bmpText in button.FindByType<BitmapTextNode>())
            {
                bmpText.TextRenderer.Text = text;
            }
        }

        private string ToRoundedString(double value)
        {
            // For example, 2,500,000 becomes 2.5 plus M and 25,000 becomes 25 plus K, while 9,999
            // stays unsuffixed because K only starts at ten thousand.
            if (value >= Million)
            {
                return (value / Million).ToCommaSeparatedStringWithFractional() + "M";
            }

            return value >= (Thousand * 10) ?
                (value / Thousand).ToCommaSeparatedStringWithFractional() + "K" :
                value.ToCommaSeparatedString();
        }
    }
}
