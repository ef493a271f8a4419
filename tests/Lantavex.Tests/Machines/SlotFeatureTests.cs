using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Scene.Components;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using Xunit;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;
using IGameStateMachine = TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;

namespace Lantavex.Tests.Machines
{
    // The features that the machines share, played in a machine of the lobby opened in the running game, against the
    // stand-in game server.
    [Collection("Device")]
    public class SlotFeatureTests
    {
        private static readonly TimeSpan LobbyWait = TimeSpan.FromSeconds(20);
        private static readonly TimeSpan SlotWait = TimeSpan.FromSeconds(5);

        // The footer's paytable press shows the machine's paytable popup over the slot; its back-to-game press closes it. (340's
        // shows the prize range of its cash icons, 17 to 31, as the start answer's pay table gives their first prizes.)
        [Theory]
        [InlineData(14)]
        [InlineData(286)]
        [InlineData(349)]
        [InlineData(340)]
        public void FooterPaytablePressOpensThePaytableAndItsBackButtonClosesIt(int machineId)
        {
            InOpenedSlot(machineId, (container, slot, _, stateMachine, server) =>
            {
                var components = container.Resolve<IComponentManager>();
                ButtonNode BackToGame() => Enumerable.Range(0, components.Count).Select(i => components[i])
                    .SelectMany(component => component.Descendants().OfType<ButtonNode>()).FirstOrDefault(button => button.Id == "backtogame_button");
                Assert.Null(BackToGame());

                slot.Footer.SlotFooter.PaytableButton.Click();
                Assert.True(RunningGame.RunFramesUntil(() => BackToGame() != null, SlotWait), "no paytable shown");
                if (machineId == 340)
                {
                    var paytable = ((StartGameResponse)typeof(GraphicsSlotGame).GetField("_gameResp", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(slot)).Paytable;
                    string Shown(string id) => Enumerable.Range(0, components.Count).Select(i => components[i]).SelectMany(component => component
                        .Descendants().OfType<Monosyne.Scene.V3.AbstractTextRendererNode>()).First(text => text.Id == id).TextRenderer.Text;
                    Assert.Equal(paytable[17].Prizes[0].ToCommaSeparatedString(), Shown("txt_From"));
                    Assert.Equal(paytable[31].Prizes[0].ToCommaSeparatedString(), Shown("txt_To"));
                }

                BackToGame().Click();
                Assert.True(RunningGame.RunFramesUntil(() => BackToGame() == null, SlotWait), "the paytable stays");
                Assert.True(stateMachine.ActiveStateIs("Idle"));
            });
        }

        // Spins of an older machine (the machine service's spin), pressed on the footer's spin button, until scatters give free spins; the game then plays the
        // free spins itself, with no press, without taking a bet, their wins paid, until they end and the game is idle.
        [Fact]
        public void ScattersGiveFreeSpinsThatArePlayedWithoutABetUntilTheyEnd()
        {
            InOpenedSlot(59, (container, slot, _, stateMachine, server) =>
            {
                var session = container.Resolve<IGameSession>();
                // each answer, kept as the game's state changes on it
                var responses = new List<SpinResponse>();
                ((Monosyne.Fsm.ExclusiveState)stateMachine.GetActiveState().Root).StateChanged += _ =>
                {
                    var last = slot.ResponseWrapper.LastResponse;
                    if (last != null && !responses.Contains(last))
                        responses.Add(last);
                };

                SpinResponse trigger = null;
                long balance = 0, bet = 0;
                for (var spin = 0; spin < 1000 && trigger == null; spin++)
                {
                    balance = session.CurrentCoins;
                    bet = slot.BetManager.TotalFeatureValue;
                    var answered = responses.Count;
                    Assert.True(RunningGame.RunFramesUntil(() => !slot.Footer.SlotFooter.SpinButton.Disabled, SlotWait), "the spin button stays disabled");
                    slot.Footer.SlotFooter.SpinButton.Click();
                    Assert.True(RunningGame.RunFramesUntil(() => responses.Count > answered
                        && (responses[answered].FreeSpins.IsBegin || stateMachine.ActiveStateIs("Idle")), SlotWait), "the spin did not end");
                    trigger = responses[answered].FreeSpins.IsBegin ? responses[answered] : null;
                }

                Assert.True(trigger != null, "no free spins in 1000 spins");
                Assert.Contains(trigger.WinLines, line => line.IsScatter && line.FreeSpinsCount > 0);

                Assert.True(RunningGame.RunFramesUntil(() => stateMachine.ActiveStateIs("Idle") && responses.Last() != trigger,
                    TimeSpan.FromSeconds(60)), $"the free spins did not end (state {stateMachine.GetActiveState()?.Id})");
                var freeSpins = responses.SkipWhile(response => response != trigger).Skip(1).ToList();
                var last = freeSpins.Last();
                Assert.Equal(0, last.FreeSpins.Count);
                Assert.Equal(last.TotalFreeSpins, freeSpins.Count);
                Assert.Equal(balance - bet + trigger.WinAmount + freeSpins.Sum(response => response.WinAmount), session.CurrentCoins);
            });
        }

        // From the spin whose scatters give free spins (409's and 354's re-spin icons, re-spins) until the game is idle, the player
        // taps the screen, presses the popups' buttons and the footer's spin button whenever it is enabled: no press is there to
        // take a bet while the free spins or re-spins run (they go on by themselves; 348's through StickWalkingIcons) or end
        // (EndOfFreeSpins and EndOfRespins take no spin), so the coins shown are the server's balance (its last answer's
        // balanceInCoins).
        [Theory]
        [InlineData(349)]
        [InlineData(14)]
        [InlineData(348)]
        [InlineData(409, true)]
        [InlineData(354, true)]
        public void SpinPressedWheneverEnabledUntilTheFreeSpinsEndLeavesTheServersBalance(int id, bool reSpins = false)
        {
            InOpenedSlot(id, (container, slot, _, stateMachine, server) =>
            {
                var components = container.Resolve<IComponentManager>();
                var touchPanel = container.Resolve<Monosyne.Input.AbstractTouchTranslator>().TouchPanel;
                var spinButton = slot.Footer.SlotFooter.SpinButton;
                var asked = server.Requests.Count;
                server.NextFirstRowIcons.Enqueue(reSpins ? server.ReSpinIconOf(id) : 10);
                spinButton.Click();
                var idle = System.Diagnostics.Stopwatch.StartNew();
                for (var clock = System.Diagnostics.Stopwatch.StartNew(); clock.Elapsed < LobbyWait && idle.Elapsed < TimeSpan.FromSeconds(1);)
                {
                    if (!stateMachine.ActiveStateIs("Idle") || server.Requests.Count == asked || ApiCommunication.API.Infra.ApiRequestManager.Open > 0)
                        idle.Restart();
                    var tap = new Monosyne.Input.Touch();
                    touchPanel.RaiseDown(tap);
                    touchPanel.RaiseUp(tap);
                    Enumerable.Range(0, components.Count).Select(i => components[i]).Where(component => component != slot && !(component is LobbyScreen))
                        .SelectMany(component => component.Descendants().OfType<ButtonNode>()).Where(button => button.Id == "start_button" || button.Id == "back_button")
                        .ToList().ForEach(button => button.Click());
                    if (!spinButton.Disabled && !stateMachine.ActiveStateIs("Idle"))
                        spinButton.Click();
                    RunningGame.RunFramesUntil(() => false, TimeSpan.FromMilliseconds(20));
                }

                Assert.True(stateMachine.ActiveStateIs("Idle"), $"not idle after the free spins (state {stateMachine.GetActiveState()?.Id})");
                var last = server.Requests.Skip(asked).Last(request => request.Answer?.SelectToken("data.userStatus.balanceInCoins") != null
                    || request.Answer?.SelectToken("data.UserBalance.BalanceInCoins") != null).Answer;
                Assert.Equal((long)(last.SelectToken("data.userStatus.balanceInCoins") ?? last.SelectToken("data.UserBalance.BalanceInCoins")),
                    container.Resolve<IGameSession>().CurrentCoins);
            });
        }

        // With AutoSpin on (the segmentation server tells it), the footer's auto-spin panel's first choice (SpinsVal0Btn: ten
        // spins) plays ten spins, each taking the bet and paying its win, and then the game is idle: machines of each family of
        // auto-spin listeners (118, 280, 293: their modules' own; 59, 221 and 349, without an action plan builder:
        // DynamicGameStateMachineBuilderModule's AutoSpinAnimationComponent; 66: CommonGameStateMachineBuilderModule's
        // AutoSpinGameLogicComponentListener).
        [Theory]
        [InlineData(118)]
        [InlineData(280)]
        [InlineData(293)]
        [InlineData(59)]
        [InlineData(66)]
        [InlineData(221)]
        [InlineData(349)]
        public void AutoSpinChoicePlaysItsSpinsEachBetTakenAndWinPaid(int id)
        {
            InOpenedSlot(id, (container, slot, _, stateMachine, server) =>
            {
                var session = container.Resolve<IGameSession>();
                var balance = session.CurrentCoins;
                var bet = slot.BetManager.TotalFeatureValue;
                var asked = server.Requests.Count;
                List<Servers.RecordedRequest> Spins() => server.Requests.Skip(asked)
                    .Where(request => request.Path.EndsWith($"/{id}/spin") || request.Path.EndsWith($"/{id}/extendedSpin")).ToList();

                slot.Footer.SlotFooter.SpinsVal0Button.Click();
                Assert.True(RunningGame.RunFramesUntil(() => Spins().Count >= 10 && stateMachine.ActiveStateIs("Idle"), TimeSpan.FromSeconds(60)),
                    $"{Spins().Count} auto spins (state {stateMachine.GetActiveState()?.Id})");
                // and no more spins follow
                RunningGame.RunFramesUntil(() => Spins().Count > 10, TimeSpan.FromSeconds(1));
                RunningGame.RunFramesUntil(() => ApiCommunication.API.Infra.ApiRequestManager.Open == 0, SlotWait);
                Assert.Equal(10, Spins().Count);
                Assert.True(stateMachine.ActiveStateIs("Idle"));
                var won = Spins().Sum(request => (long?)(request.Answer?.SelectToken("data.spinResult.winAmount")
                    ?? request.Answer?.SelectTokens("data..WinAmount").FirstOrDefault()) ?? 0);
                Assert.Equal(balance - 10 * bet + won, session.CurrentCoins);
            }, server => server.FeaturesOn.Add(((int)Slots.Common.FeatureChecker.FeatureType.AutoSpin).ToString()));
        }

        // The jackpot panel of a machine with progressives shows each jackpot's win (the bet times its multiplier and its
        // prize pool, from the server's progressive state) once the slot is opened, and again after the footer's bet press.
        [Fact]
        public void JackpotPanelShowsEachProgressivesWinForTheBet()
        {
            InOpenedSlot(255, (container, slot, _, stateMachine, server) =>
            {
                var panel = slot.Descendants().OfType<Monosyne.Scene.V3.AbstractNode>().First(node => node.Id == "jackpot_panel");
                string Shown(int id) => panel.Descendants().OfType<Monosyne.Scene.V3.AbstractNode>().FirstOrDefault(node => node.Id == $"jackpot_{id}")?
                    .Descendants().OfType<Monosyne.Scene.V3.AbstractTextRendererNode>().First(node => node.Id == "jp_txt").TextRenderer.Text;
                var start = ((StartGameResponse)typeof(GraphicsSlotGame).GetField("_gameResp", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(slot)).SpinResponse;
                string Expected(int id)
                {
                    var state = ((List<Slots.Common.API.Model.Machine.ProgressiveState>)start.ProgressiveStates).Single(s => s.id == id);
                    return ((long)Math.Round(slot.BetManager.FeatureValue * Slots.Common.API.Model.Machine.ProgressiveStateExtensions
                        .GetTotalBetMultiplier(state) + state.coinsPrizePool)).ToCommaSeparatedString();
                }

                var ids = Enumerable.Range(0, 4).ToList();
                Assert.Equal(ids.Select(Expected), ids.Select(Shown));

                var bet = slot.BetManager.FeatureValue;
                slot.Footer.SlotFooter.BetIncreaseButton.Click();
                Assert.True(RunningGame.RunFramesUntil(() => slot.BetManager.FeatureValue != bet, SlotWait), "the bet stays");
                RunningGame.RunFramesUntil(() => false, TimeSpan.FromMilliseconds(200));
                Assert.Equal(ids.Select(Expected), ids.Select(Shown));
            });
        }

        // Spins of a machine of jackpots (255: the stand-in server gives a jackpot whose icon stands on every reel, its pool grown
        // from the bets) until one is won: the spin's win holds the jackpot (the bet times its multiplier plus the pool won, as its
        // panel counts it) and is paid to the balance once the jackpot popup closes; the next spin's answer starts the jackpot's
        // pool again, and the panel shows it so.
        [Fact]
        public void AJackpotWonIsPaidToTheBalanceAndItsPanelStartsAgain()
        {
            InOpenedSlot(255, (container, slot, _, stateMachine, server) =>
            {
                var events = container.Resolve<IEventAggregator>();
                var session = container.Resolve<IGameSession>();
                var panel = slot.Descendants().OfType<Monosyne.Scene.V3.AbstractNode>().First(node => node.Id == "jackpot_panel");
                string Shown(int id) => panel.Descendants().OfType<Monosyne.Scene.V3.AbstractNode>().First(node => node.Id == $"jackpot_{id}")
                    .Descendants().OfType<Monosyne.Scene.V3.AbstractTextRendererNode>().First(node => node.Id == "jp_txt").TextRenderer.Text;
                List<Slots.Common.API.Model.Machine.ProgressiveState> States(SpinResponse response) =>
                    (List<Slots.Common.API.Model.Machine.ProgressiveState>)response.ProgressiveStates;
                long Jackpot(Slots.Common.API.Model.Machine.ProgressiveState state) => (long)Math.Round(slot.BetManager.FeatureValue
                    * Slots.Common.API.Model.Machine.ProgressiveStateExtensions.GetTotalBetMultiplier(state) + state.coinsPrizePool);
                // the footer's spin button is pressed as a player does, once the game is idle with the button enabled (the game
                // plays its free spins itself meanwhile)
                var spinButton = slot.Footer.SlotFooter.SpinButton;
                SpinResponse Spin()
                {
                    Assert.True(RunningGame.RunFramesUntil(() => stateMachine.ActiveStateIs("Idle") && !spinButton.Disabled, TimeSpan.FromSeconds(60)),
                        $"the spin button stays disabled (state {stateMachine.GetActiveState()?.Id})");
                    var previous = slot.ResponseWrapper.LastResponse;
                    spinButton.Click();
                    Assert.True(RunningGame.RunFramesUntil(() => slot.ResponseWrapper.LastResponse != previous
                        && new[] { "Idle", "BeginFreeSpins", "FreeSpin" }.Any(stateMachine.ActiveStateIs), SlotWait), "the spin did not end");
                    return slot.ResponseWrapper.LastResponse;
                }

                var listener = new JackpotWonListener();
                events.AddListener(listener, true);

                // A regular spin that ends idle with a jackpot won (free spins, which the scatters give, are played on).
                SpinResponse won = null;
                long balance = 0, bet = 0;
                for (var spin = 0; spin < 3000 && won == null; spin++)
                {
                    var regular = stateMachine.ActiveStateIs("Idle");
                    balance = session.CurrentCoins;
                    bet = slot.BetManager.TotalFeatureValue;
                    var response = Spin();
                    won = regular && stateMachine.ActiveStateIs("Idle") && States(response).Any(state => state.currentProgress > 0) ? response : null;
                }

                Assert.NotNull(won);
                var jackpot = States(won).Single(state => state.currentProgress > 0);
                Assert.True(jackpot.coinsPrizePool > 0, "the pool did not grow from the bets");
                Assert.Equal(Jackpot(jackpot), won.WinAmount - won.WinLines.Sum(line => line.WinAmount));
                Assert.Equal(balance - bet + won.WinAmount, session.CurrentCoins);

                // The jackpot is told won (its popup shows its win) and the slot goes on once the popup is closed.
                Assert.True(RunningGame.RunFramesUntil(() => listener.Won?.IsReleased == true, SlotWait), "the jackpot was not shown");
                Assert.Equal(jackpot.id, listener.Won.JackpotId);
                Assert.Equal(Jackpot(jackpot), listener.Won.WinAmount);
                RunningGame.RunFramesUntil(() => false, TimeSpan.FromMilliseconds(200));

                var next = Spin();
                var again = States(next).Single(state => state.id == jackpot.id);
                Assert.True(again.coinsPrizePool < jackpot.coinsPrizePool, "the jackpot's pool did not start again");
                RunningGame.RunFramesUntil(() => Shown(jackpot.id) == Jackpot(again).ToCommaSeparatedString(), SlotWait);
                Assert.Equal(Jackpot(again).ToCommaSeparatedString(), Shown(jackpot.id));
            });
        }

        private class JackpotWonListener : IListener<TelmeRia.Shared.Slot.Events.Jackpot.JackpotEvents.Won>
        {
            public TelmeRia.Shared.Slot.Events.Jackpot.JackpotEvents.Won Won { get; private set; }

            public void Handle(TelmeRia.Shared.Slot.Events.Jackpot.JackpotEvents.Won message) => Won = message;
        }

        // A spin whose reels hold the machine's scatter on two reels (379: its scatter icon 1, counted one a reel on reels 0 to 4 by
        // the shared OnePerReelCalculator) anticipates each reel after the second of them: as such a reel stops, its anticipator is
        // shown in the slot's anticipators (anticipators_0), and it is taken away again when the reel has stopped.
        [Fact]
        public void TwoScattersAnticipateTheReelsAfterThem()
        {
            InOpenedSlot(379, (container, slot, _, stateMachine, server) =>
            {
                var anticipators = InSlotScope<TelmeRia.Slot.Scene.ISlotSceneProvider>(slot).SlotScene
                    .FindById<Monosyne.Scene.V3.ContainerNode>("anticipators_0");
                var shown = 0;
                anticipators.ChildAdded += _ => shown++;
                int Anticipated(SpinResponse response) => Enumerable.Range(0, 5)
                    .Count(reel => Enumerable.Range(0, reel).Count(before => response.ViewReels[before].Contains(1)) >= 2);

                SpinResponse spun = null;
                for (var spin = 0; spin < 300 && (spun == null || Anticipated(spun) == 0); spin++)
                {
                    shown = 0;
                    spun = Spin(container, slot, stateMachine);
                }

                Assert.True(Anticipated(spun) > 0, "no spin of two scatters in 300 spins");
                Assert.Equal(Anticipated(spun), shown);
                Assert.Empty(anticipators.Children);
            });
        }

        // The footer shows each spin's win as the slot's event senders (FooterEventSenderComponent) tell it: the win once the reels
        // have stopped, and none ("0") again once the next spin's reels accelerate.
        [Fact]
        public void TheFooterShowsEachSpinsWinAsTheEventSendersTellIt()
        {
            InOpenedSlot(59, (container, slot, _, stateMachine, server) =>
            {
                string Shown() => slot.Footer.SlotFooter.WinText.TextRenderer.Text;
                SpinResponse won = null;
                for (var spin = 0; spin < 300 && (won == null || won.WinAmount == 0 || !stateMachine.ActiveStateIs("Idle")); spin++)
                {
                    won = Spin(container, slot, stateMachine);
                }

                Assert.True(won.WinAmount > 0, "no win in 300 spins");
                Assert.Equal(won.WinAmount.ToCommaSeparatedString(), Shown());

                var shown = new List<string>();
                slot.Footer.SlotFooter.WinText.TextRenderer.TextChanged += shown.Add;
                var next = Spin(container, slot, stateMachine);
                Assert.Equal("0", shown.First());
                Assert.Equal(next.WinAmount.ToCommaSeparatedString(), Shown());
            });
        }

        // A spin press with fewer coins than the bet (the session's coins taken by a caller) sends no spin and shows OUT OF
        // COINS; once its OK is pressed and the coins are back, the next press spins (the stand-in: a line of the first icon) and
        // is paid: on older machines (59, 4, and 118 of several reel engines), on one whose spin first lowers the bet to what the
        // balance pays (349's AutoSpinAnimationComponent), on one whose footer goes back to idle on the out-of-coins event only
        // (408's footer does nothing when a popup closes), and on one whose win at that bet is a big win (270 pays it as its
        // icons are stuck, before the extra win).
        [Theory]
        [InlineData(59)]
        [InlineData(4)]
        [InlineData(118)]
        [InlineData(349)]
        [InlineData(408)]
        [InlineData(270)]
        public void ASpinWithTooFewCoinsShowsOutOfCoinsAndTheNextPressSpinsOnceTheCoinsAreBack(int id)
        {
            InOpenedSlot(id, (container, slot, _, stateMachine, server) =>
            {
                var session = container.Resolve<IGameSession>();
                int Spins() => server.Requests.Count(request => request.Path.EndsWith("spin", StringComparison.OrdinalIgnoreCase));
                var coins = session.CurrentCoins;
                var spins = Spins();
                session.AddToCoins(-coins);

                slot.Footer.SlotFooter.SpinButton.Click();
                var popup = Lobby.PopupTests.WaitForShown(container, "Generic");
                Assert.Equal("OUT OF COINS", Lobby.PopupTests.TextOf(popup, "Title"));
                Assert.Equal(spins, Spins());
                Lobby.PopupTests.Button(popup, "OkBtn").Click();
                Assert.True(RunningGame.RunFramesUntil(() => Lobby.PopupTests.Shown(container, "Generic") == null, SlotWait), "the popup stays");

                session.AddToCoins(coins);
                Assert.True(RunningGame.RunFramesUntil(() => !slot.Footer.SlotFooter.SpinButton.Disabled, SlotWait), "the spin button stays disabled");
                var previous = slot.ResponseWrapper.LastResponse;
                var bet = slot.BetManager.TotalFeatureValue;
                server.NextFirstRowIcons.Enqueue(1);
                slot.Footer.SlotFooter.SpinButton.Click();
                Assert.True(RunningGame.RunFramesUntil(() => slot.ResponseWrapper.LastResponse != previous
                    && stateMachine.ActiveStateIs("Idle"), SlotWait), "no spin once the coins are back");
                Assert.Equal(spins + 1, Spins());
                Assert.Equal(coins - bet + slot.ResponseWrapper.LastResponse.WinAmount, session.CurrentCoins);
            });
        }

        // The free spins of a machine of several slots are played on the slot of their mode (286: the spin whose scatters give them
        // is a scatter of free spins (the stand-in: Machines.json scatterFreeSpins), whose transition to the free spins runs 286's
        // workers: its start popup, pressed as a player does, then the switch of its slots to the mode through the shared
        // MultiModeSlotSwitcherBase and SlotActivationController; the stand-in plays them in Machines.json's freeSpinMode): that
        // slot's reel engine is the active one while the game plays them itself, with no press, to their end.
        [Fact]
        public void FreeSpinsArePlayedOnTheSlotOfTheirMode()
        {
            InOpenedSlot(286, (container, slot, reelsGame, stateMachine, server) =>
            {
                var engines = ((TelmeRia.Shared.Slot.MultiEngine.MultiEngineMachineEnvironment)reelsGame.GameEnvironment).MultiReelEngines.ReelEngines;
                List<int> Active() => Enumerable.Range(0, engines.Count).Where(engine => engines[engine].Active).ToList();
                var switcher = InSlotScope<TelmeRia.Slot.MultiEngine.SlotSwitch.ISlotSwitcher>(slot);
                Assert.Equal(new[] { 0 }, Active());

                SpinResponse trigger = null;
                for (var spin = 0; spin < 1000 && trigger?.FreeSpins?.IsBegin != true; spin++)
                {
                    trigger = Spin(container, slot, stateMachine);
                }

                Assert.True(trigger.FreeSpins.IsBegin, "no free spins in 1000 spins");
                var mode = trigger.freeSpinModeId;
                Assert.True(mode > 0);
                // the start popup is pressed and the queue of popups is done before the first free spin is played
                Assert.True(RunningGame.RunFramesUntil(() => PressShown(container) && Slots.Common.BlockingAction.BlockingActionQueue.Instance.ActionList.Count == 0
                    && Slots.Common.BlockingAction.BlockingActionQueue.Instance.CurrentCommand == null, SlotWait), "the start popup stays");
                Assert.True(RunningGame.RunFramesUntil(() => PressShown(container) && switcher.CurrentMode == mode, SlotWait), "the slot was not switched to the free spins' mode");
                Assert.True(RunningGame.RunFramesUntil(() => slot.ResponseWrapper.LastResponse != trigger, SlotWait), "no free spin was played");
                Assert.Equal(new[] { mode }, Active());
                Assert.Null(Slots.Common.BlockingAction.BlockingActionQueue.Instance.CurrentCommand);
                Assert.True(RunningGame.RunFramesUntil(() => PressShown(container) && stateMachine.ActiveStateIs("Idle"), TimeSpan.FromSeconds(60)), "the free spins did not end");
            });
        }

        // The cash icons of a machine (286's coins, icons 47 and 48, priced 1 and 10 times the total bet on the slots of its free
        // spins: Slot286CashIconsComponent on the shared CashIconsComponent and CashIconsController) show their value on their
        // price texts (coin_txt) for the bet as the game starts, and for the new bet once a spin is made on it.
        [Fact]
        public void CashIconsShowTheirValueForTheBet()
        {
            InOpenedSlot(286, (container, slot, reelsGame, stateMachine, server) =>
            {
                var icons = ((TelmeRia.Shared.Slot.MultiEngine.MultiEngineMachineEnvironment)reelsGame.GameEnvironment).MultiIconModels[1];
                IEnumerable<string> Shown(int icon) => new[] { false, true }.SelectMany(big => icons.Icon(icon, big)
                    .FindAllById<Monosyne.Scene.V3.AbstractTextRendererNode>("coin_txt")).Select(text => text.TextRenderer.Text);
                void AssertShownFor(double bet)
                {
                    foreach (var (icon, price) in new[] { (47, 1), (48, 10) })
                        Assert.All(Shown(icon), text => Assert.Equal("$" + ((long)(bet * price)).ToShortenedString(3, 1, "#.#"), text));
                }

                Assert.NotEmpty(Shown(47));
                AssertShownFor(slot.BetManager.TotalFeatureValue);

                var bet = slot.BetManager.TotalFeatureValue;
                slot.Footer.SlotFooter.BetIncreaseButton.Click();
                Assert.True(RunningGame.RunFramesUntil(() => slot.BetManager.TotalFeatureValue != bet, SlotWait), "the bet stays");
                Spin(container, slot, stateMachine);
                AssertShownFor(slot.BetManager.TotalFeatureValue);
                Assert.NotEqual(bet, slot.BetManager.TotalFeatureValue);
            });
        }

        // Fake reels (379: Slot379FakeReelsModule, the shared fake reels on 355's and 311's components): each engine's reels spin on
        // the fake reels of its game config (its regular spins' reel strips), set as the slot starts and again before each spin
        // (the mystery icon's placeholder replaced).
        [Fact]
        public void ReelsSpinOnTheFakeReelsOfTheirConfig()
        {
            InOpenedSlot(379, (container, slot, reelsGame, stateMachine, server) =>
            {
                var enumerators = InSlotScope<TelmeRia.Shared.Slot.EnvironmentComponents.Decorators.IMultiEngineIconEnumerators>(slot).IconEnumerators;
                var configs = InSlotScope<TelmeRia.Shared.Slot.EnvironmentComponents.Decorators.IMultiGameConfig>(slot).GameConfigs;
                void AssertSpinningOnTheFakeReels()
                {
                    for (var engine = 0; engine < enumerators.Count; engine++)
                    {
                        // the first reel's fake strip, as the reel shows it while it spins
                        var fake = configs[engine].RegularSpinConfig.SpinedReels[0];
                        Assert.NotEmpty(fake);
                        Assert.Equal(fake, Enumerable.Range(0, fake.Count).Select(row => enumerators[engine].GetNext(0, (uint)row)));
                    }
                }

                AssertSpinningOnTheFakeReels();
                Spin(container, slot, stateMachine);
                AssertSpinningOnTheFakeReels();
            });
        }

        // A machine of re-spin slots (356, and 385 on its icon enumerator) opens with its re-spins' engines, not active, showing
        // the empty icon, as Slot356IconEnumeratorComponent fills them.
        [Theory]
        [InlineData(356)]
        [InlineData(385)]
        public void ReSpinEnginesOpenEmpty(int id)
        {
            InOpenedSlot(id, (container, slot, reelsGame, stateMachine, server) =>
            {
                var environment = (TelmeRia.Shared.Slot.MultiEngine.MultiEngineMachineEnvironment)reelsGame.GameEnvironment;
                var empty = InSlotScope<TelmeRia.Slot.Slot.Slot356.Configs.Slot356Config>(slot).Icons.EmptyIconId;
                var switcher = InSlotScope<TelmeRia.Slot.Slot.Slot356.Configs.Slot356SlotSwitcherConfig>(slot);
                foreach (var engine in switcher.GetModeEngineIndexes(switcher.RegularReSpinsSlotMode))
                {
                    var mapping = environment.ReelMappings[engine];
                    Assert.False(environment.MultiResponseHolder.IsActiveEngines[engine]);
                    Assert.All(Enumerable.Range(0, mapping.Bounds.Width).SelectMany(reel => Enumerable.Range(0, mapping.Bounds.Height)
                        .Select(line => environment.MultiReelEngines.ReelEngines[engine].GetStopedIconIndex(reel, line))), icon => Assert.Equal(empty, icon));
                }
            });
        }

        // 185's market button (free once the puzzle tooltip's play is pressed) shows its farm market over the slot (the
        // global overlay answered meanwhile), the farm page holding the stand-in book's plot; the market button turns the
        // page and the close button closes it.
        [Fact]
        public void FarmMarketButtonOf185ShowsTheFarmMarketAndItsCloseButtonClosesIt()
        {
            InOpenedSlot(185, (container, slot, _, stateMachine, server) =>
            {
                var components = container.Resolve<IComponentManager>();
                Monosyne.Scene.V3.AbstractNode Market() => Enumerable.Range(0, components.Count).SelectMany(i => components[i].Descendants().Prepend(components[i]))
                    .OfType<TelmeRia.Slot.Slot.Slot185.FarmMarket.Slot185FarmMarketPopup>().FirstOrDefault()?.TryFindById<Monosyne.Scene.V3.AbstractNode>("farmarket");
                ButtonNode Button(Monosyne.Scene.V3.AbstractNode root, string id) => root.Descendants().OfType<ButtonNode>().First(button => button.Id == id);
                slot.Descendants().OfType<ButtonNode>().FirstOrDefault(button => button.Id == "btn_play" && !button.Disabled)?.Click();
                var farmButton = Button(slot, "btn_farm");
                Assert.False(farmButton.Disabled, "the market button is locked");
                farmButton.Click();
                Assert.True(RunningGame.RunFramesUntil(() => Market() != null, SlotWait), "no farm market shown");

                var market = Market();
                var plot = market.TryFindById<Monosyne.Scene.V3.AbstractNode>("page0").TryFindById<Monosyne.Scene.V3.AbstractNode>("card0");
                Assert.Equal(("page0", "dis", "10"), (market.GetCurrentStateId(), plot.GetCurrentStateId(),
                    plot.TryFindById<Monosyne.Scene.V3.AbstractTextRendererNode>("price_text").TextRenderer.Text));
                Button(market, "market_btn").Click();
                Assert.Equal("page1", market.GetCurrentStateId());
                Button(market, "close_btn").Click();
                Assert.True(RunningGame.RunFramesUntil(() => Market() == null, SlotWait), "the farm market stays");
                Assert.False(farmButton.Disabled);
                Assert.True(stateMachine.ActiveStateIs("Idle"));
            });
        }

        // 310's mini map button shows its mini map popup over the slot; the popup's close button closes it.
        [Fact]
        public void MiniMapButtonOf310ShowsTheMiniMapAndItsCloseButtonClosesIt()
        {
            InOpenedSlot(310, (container, slot, _, stateMachine, server) =>
            {
                var components = container.Resolve<IComponentManager>();
                TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls.Slot310MiniMapPopup MiniMap() => Enumerable.Range(0, components.Count)
                    .SelectMany(i => components[i].Descendants().Prepend(components[i]))
                    .OfType<TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls.Slot310MiniMapPopup>().FirstOrDefault();
                slot.Descendants().OfType<ButtonNode>().First(button => button.Id == "miniMapBtn").Click();
                Assert.True(RunningGame.RunFramesUntil(() => MiniMap() != null, SlotWait), "no mini map shown");

                MiniMap().Descendants().OfType<ButtonNode>().First(button => button.Id == "closeBtn").Click();
                Assert.True(RunningGame.RunFramesUntil(() => MiniMap() == null, SlotWait), "the mini map stays");
                Assert.True(stateMachine.ActiveStateIs("Idle"));
            });
        }

        // 384's first spin on the stand-in wins free spins, whose start popup waits for the player's mode (btn_0 to btn_4): with
        // the first pressed, they are played to their end, each free spin's reels shown by an active engine of its size, and the
        // game is idle again. (The coins are checked by SlotRunTests' free spins theory.)
        [Fact]
        public void FreeSpinsOf384ArePlayedInTheModePressedInTheirStartPopup()
        {
            InOpenedSlot(384, (container, slot, reelsGame, stateMachine, server) =>
            {
                var components = container.Resolve<IComponentManager>();
                var multi = (TelmeRia.Shared.Slot.MultiEngine.MultiEngineMachineEnvironment)reelsGame.GameEnvironment;
                var start = slot.ResponseWrapper.LastResponse;
                // each answer, with what its active engines are given and show as its stop is done (and at the end)
                var stops = new List<(SpinResponse Answer, List<(List<List<int>> Given, List<List<int>> Shown)> Reels)>();
                void Read()
                {
                    var holder = multi.MultiResponseHolder;
                    stops.Add((slot.ResponseWrapper.LastResponse, Enumerable.Range(0, multi.MultiReelEngines.ReelEngines.Count).Where(e => holder.IsActiveEngines[e])
                        .Select(e => (holder.SubViewReels[e], Enumerable.Range(0, holder.SubViewReels[e].Count).Select(reel => Enumerable.Range(0,
                            holder.SubViewReels[e][reel].Count).Select(line => multi.MultiReelEngines.ReelEngines[e].GetStopedIconIndex(reel, line)).ToList()).ToList())).ToList()));
                }
                foreach (var stop in ((Monosyne.Fsm.ExclusiveState)stateMachine.GetActiveState().Root).FindAllStatesById("Stop").ToList())
                    stop.EnterActionDone += Read;
                var modePressed = false;
                var spinButton = slot.Footer.SlotFooter.SpinButton;
                for (var press = 0; press < 30 && (press == 0 || !stateMachine.ActiveStateIs("Idle")); press++)
                {
                    var previous = slot.ResponseWrapper.LastResponse;
                    // the first spin is pressed on the footer's spin button, once it is enabled, as a player does; the game plays
                    // the free spins itself, each waited for in turn
                    if (press == 0)
                    {
                        Assert.True(RunningGame.RunFramesUntil(() => stateMachine.ActiveStateIs("Idle") && !spinButton.Disabled, SlotWait), "the spin button stays disabled");
                        spinButton.Click();
                    }
                    RunningGame.RunFramesUntil(() =>
                    {
                        foreach (var mode in Enumerable.Range(0, components.Count).SelectMany(i => components[i].Descendants().OfType<ButtonNode>())
                            .Where(button => button.Id == "btn_0").ToList())
                        {
                            mode.Click();
                            modePressed = true;
                        }
                        return PressShown(container) && slot.ResponseWrapper.LastResponse != previous
                            && new[] { "Idle", "FreeSpin" }.Any(stateMachine.ActiveStateIs);
                    }, SlotWait);
                }
                Read();

                Assert.True(modePressed, "no free spins mode popup shown");
                Assert.True(stateMachine.ActiveStateIs("Idle"), $"not idle after the free spins (state {stateMachine.GetActiveState()?.Id})");
                Assert.Contains(server.Requests, request => request.Path.EndsWith("/384/spin"));
                Assert.Contains(server.Requests, request => request.Path.Contains("selectFreeSpinMode"));
                Assert.Contains(stops, s => s.Answer != start && s.Answer.FreeSpins?.IsBegin == true);
                // the free spins' answers, the last read again at the end (the one that starts them is not checked: the base
                // engine is given it but keeps the reels it opened with; not traced)
                var freeSpins = stops.Where(s => s.Answer != start && s.Answer.TotalFreeSpins > 0 && s.Answer.FreeSpins?.IsBegin != true).ToList();
                var last = freeSpins.Last().Answer;
                Assert.Equal(0, last.FreeSpins.Count);
                Assert.Equal(last.TotalFreeSpins, freeSpins.Select(s => s.Answer).Distinct().Count());
                Assert.Same(last, slot.ResponseWrapper.LastResponse);
                foreach (var (answer, reels) in freeSpins)
                    Assert.Contains(reels, r => r.Given.SequenceEqual(answer.ViewReels, new ReelsComparer()) && r.Shown.SequenceEqual(answer.ViewReels, new ReelsComparer()));
            });
        }

        // 376's free spins start popup (a popup with a state per mode, closed by its start button) tells it is opened as it
        // shows, and closed only once its start button, pressed as a player does, has closed it.
        [Fact]
        public void FreeSpinsStartPopupOf376IsToldClosedOnlyOnceItsStartButtonClosesIt()
        {
            InOpenedSlot(376, (container, slot, _, stateMachine, server) =>
            {
                var components = container.Resolve<IComponentManager>();
                var listener = new StartPopupListener();
                InSlotScope<IEventAggregator>(slot).AddListener(listener, true);
                List<ButtonNode> StartButtons() => Enumerable.Range(0, components.Count).SelectMany(i => components[i].Descendants().OfType<ButtonNode>())
                    .Where(button => button.Id == "start_button").ToList();
                server.NextFirstRowIcons.Enqueue(10);
                // what the opening shows is pressed on as a player does (its hive popup's first item, a start button)
                for (var press = 0; press < 50 && !(stateMachine.ActiveStateIs("Idle") && !slot.Footer.SlotFooter.SpinButton.Disabled); press++)
                {
                    Enumerable.Range(0, components.Count).SelectMany(i => components[i].Descendants().OfType<ButtonNode>())
                        .FirstOrDefault(button => button.Id == "item_0")?.Click();
                    PressShown(container);
                    RunningGame.RunFramesUntil(() => false, TimeSpan.FromMilliseconds(200));
                }
                slot.Footer.SlotFooter.SpinButton.Click();
                Assert.True(RunningGame.RunFramesUntil(() => listener.Told.Contains("opened") && StartButtons().Any(), SlotWait), "no free spins start popup shown");
                RunningGame.RunFramesUntil(() => false, TimeSpan.FromMilliseconds(200));
                var toldWhileShown = listener.Told.ToList();

                StartButtons().ForEach(button => button.Click());
                Assert.True(RunningGame.RunFramesUntil(() => listener.Told.Contains("closed"), SlotWait), "the start popup is not told closed");
                // the free spins are played to their end
                Assert.True(RunningGame.RunFramesUntil(() => PressShown(container) && stateMachine.ActiveStateIs("Idle"), TimeSpan.FromSeconds(60)),
                    $"the free spins do not end (state {stateMachine.GetActiveState()?.Id})");
                Assert.Equal(new[] { "opened" }, toldWhileShown);
                Assert.Equal(new[] { "opened", "closed" }, listener.Told);
            });
        }

        private class StartPopupListener : IListener<TelmeRia.Shared.Popups.FreeSpins.Events.StartFreeSpinsPopupEvents.Opened>,
            IListener<TelmeRia.Shared.Popups.FreeSpins.Events.StartFreeSpinsPopupEvents.Closed>
        {
            public List<string> Told { get; } = new List<string>();

            public void Handle(TelmeRia.Shared.Popups.FreeSpins.Events.StartFreeSpinsPopupEvents.Opened message) => Told.Add("opened");

            public void Handle(TelmeRia.Shared.Popups.FreeSpins.Events.StartFreeSpinsPopupEvents.Closed message) => Told.Add("closed");
        }

        private class ReelsComparer : IEqualityComparer<List<int>>
        {
            public bool Equals(List<int> x, List<int> y) => x.SequenceEqual(y);

            public int GetHashCode(List<int> reel) => reel.Count;
        }

        // The footer's spin button pressed as a player does, once the machine is idle with the button enabled (the game plays
        // its free spins itself meanwhile), then the frames until the answer has come and the machine waits again (idle, or at
        // or between its free spins).
        internal static SpinResponse Spin(IContainer container, GraphicsSlotGame slot, IGameStateMachine stateMachine)
        {
            var spinButton = slot.Footer.SlotFooter.SpinButton;
            Assert.True(RunningGame.RunFramesUntil(() => PressShown(container) && stateMachine.ActiveStateIs("Idle") && !spinButton.Disabled, TimeSpan.FromSeconds(60)),
                $"the spin button stays disabled (state {stateMachine.GetActiveState()?.Id})");
            var previous = slot.ResponseWrapper.LastResponse;
            spinButton.Click();
            Assert.True(RunningGame.RunFramesUntil(() => PressShown(container) && slot.ResponseWrapper.LastResponse != previous
                && new[] { "Idle", "BeginFreeSpins", "FreeSpin" }.Any(stateMachine.ActiveStateIs), SlotWait), $"the spin did not end (state {stateMachine.GetActiveState()?.Id})");
            return slot.ResponseWrapper.LastResponse;
        }

        // A popup shown that waits for its button (the free spins' start, an end popup's back) is pressed as a player does (a
        // button clicked; a widget that is no button, as 286's start popup takes its start_button, touched).
        private static bool PressShown(IContainer container)
        {
            var components = container.Resolve<IComponentManager>();
            foreach (var widget in Enumerable.Range(0, components.Count).SelectMany(index => components[index].Descendants()
                .OfType<Monosyne.Scene.V3.Widgets.WidgetNode>()).Where(widget => widget.Id == "start_button" || widget.Id == "back_button").ToList())
            {
                if (widget is ButtonNode button)
                    button.Click();
                else
                    widget.Touch(new Monosyne.Events.UpEvent());
            }
            return true;
        }

        // What the opened slot's own scope (its components builder's bootstrapper) holds.
        internal static T InSlotScope<T>(GraphicsSlotGame slot)
        {
            var builder = typeof(GraphicsSlotGame).GetField("_componentBuilder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(slot);
            var bootstrapper = Ancestors(builder.GetType()).SelectMany(type => type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic
                    | BindingFlags.Public | BindingFlags.DeclaredOnly)).First(field => field.FieldType == typeof(TelmeRia.Slot.Factory.Components.SlotBootstrapper));
            return ((TelmeRia.Slot.Factory.Components.SlotBootstrapper)bootstrapper.GetValue(builder)).Resolve<T>();
        }

        private static IEnumerable<Type> Ancestors(Type type)
        {
            for (; type != null; type = type.BaseType)
                yield return type;
        }

        // The slot's way back to the lobby: a machine opened from the lobby and closed (GraphicsSlotGame.Close) is taken off
        // the component manager, and the lobby screen is current again, its music playing; a second machine clicked in the
        // lobby then opens, and the footer's spin press spins it and is paid.
        [Fact]
        public void ClosedMachineGoesBackToTheLobbyWhereAnotherMachineOpensAndSpins()
        {
            InOpenedSlot(59, (container, slot, _, _, server) =>
            {
                var components = container.Resolve<IComponentManager>();
                var lobbyStage = Assert.IsType<LobbyStage>(container.Resolve<IStageHolder>().CurrentStage);
                slot.Close();
                Assert.True(RunningGame.RunFramesUntil(() => !components.Contains(slot), SlotWait), "the slot stays");
                Assert.Same(lobbyStage.LobbyScreen, components.Top());
                Assert.Null(lobbyStage.SlotGame);
                Assert.True(lobbyStage.LobbyScreen.Node.TryFindById<Monosyne.Scene.V3.SoundNode>("lobbyMusic").IsPlaying);

                lobbyStage.LobbyScreen.Node.TryFindById<ButtonNode>("game14").Click();
                Assert.True(RunningGame.RunFramesUntil(() => lobbyStage.OpeningStep == "the slot opened", LobbyWait), $"stopped at {lobbyStage.OpeningStep}");
                var second = lobbyStage.SlotGame;
                var stateMachine = ((BaseReelsGame)typeof(AbstractSlotGame<BaseReelsGame>).GetField("ReelsGame", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(second)).GameEnvironment.GetGameStateMachine<IGameStateMachine>();
                Assert.True(RunningGame.RunFramesUntil(() => stateMachine.ActiveStateIs("Idle"), LobbyWait), "not idle after the start");
                var session = container.Resolve<IGameSession>();
                var balance = session.CurrentCoins;
                var bet = second.BetManager.TotalFeatureValue;
                var previous = second.ResponseWrapper.LastResponse;
                // the spin's first row shows one icon on every reel: a line that wins
                server.NextFirstRowIcons.Enqueue(1);
                second.Footer.SlotFooter.SpinButton.Click();
                Assert.True(RunningGame.RunFramesUntil(() => second.ResponseWrapper.LastResponse != previous && stateMachine.ActiveStateIs("Idle"), SlotWait), "the spin did not end");
                var won = second.ResponseWrapper.LastResponse.WinAmount;
                Assert.True(won > 0, "the spin won nothing");
                Assert.Equal(balance - bet + won, session.CurrentCoins);
            });
        }

        // A machine's icon tapped twice opens the machine once: its start is asked once, and closing it shows the lobby.
        [Fact]
        public void MachineIconTappedTwiceOpensOneSlot()
        {
            Android.Content.Res.AssetManager.Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
            using var server = RunningGame.StartServers();
            RunningGame.AfterFrames(LobbyWait, container =>
            {
                var components = container.Resolve<IComponentManager>();
                var lobbyStage = Assert.IsType<LobbyStage>(container.Resolve<IStageHolder>().CurrentStage);
                var icon = lobbyStage.LobbyScreen.Node.TryFindById<ButtonNode>("game59");
                icon.Click();
                icon.Click();
                Assert.True(RunningGame.RunFramesUntil(() => lobbyStage.OpeningStep == "the slot opened", LobbyWait), $"stopped at {lobbyStage.OpeningStep}");
                bool Started(Servers.RecordedRequest request) => request.Path.EndsWith("59/startGame", StringComparison.OrdinalIgnoreCase);
                RunningGame.RunFramesUntil(() => server.Requests.Count(Started) > 1, SlotWait);
                Assert.Single(server.Requests, Started);
                lobbyStage.SlotGame.Close();
                Assert.True(RunningGame.RunFramesUntil(() => lobbyStage.SlotGame == null, SlotWait), "the slot stays");
                Assert.Same(lobbyStage.LobbyScreen, components.Top());
            });
        }

        // The machine of the id is clicked in the lobby; the job runs once it is opened and idle.
        // The click on the machine's icon: its builder factory (keyed by the id), its components builder and its reels game;
        // the slot loads (its start-game request), is shown and its state machine goes idle; then the job runs in it.
        // (A test that needs the servers to answer otherwise sets them before the game starts.)
        internal static void InOpenedSlot(int id, Action<IContainer, GraphicsSlotGame, BaseReelsGame, IGameStateMachine, Servers.StandInServer> job,
            Action<Servers.StandInServer> servers = null)
        {
            // The app's assets as the build puts them (the reels configs among them; another test may have pointed the
            // assets elsewhere).
            Android.Content.Res.AssetManager.Root = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
            using var server = RunningGame.StartServers();
            servers?.Invoke(server);
            RunningGame.AfterFrames(LobbyWait, container =>
            {
                var lobbyStage = Assert.IsType<LobbyStage>(container.Resolve<IStageHolder>().CurrentStage);
                lobbyStage.LobbyScreen.Node.TryFindById<ButtonNode>($"game{id}").Click();
                // the opening and the start's popups take game time (385's about 4 s), which frames reach later on a loaded machine
                RunningGame.RunFramesUntil(() => lobbyStage.OpeningStep == "the slot opened", LobbyWait);
                Assert.Equal("the slot opened", lobbyStage.OpeningStep);
                var slot = lobbyStage.SlotGame;
                var reelsGame = (BaseReelsGame)typeof(AbstractSlotGame<BaseReelsGame>)
                    .GetField("ReelsGame", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(slot);
                var stateMachine = reelsGame.GameEnvironment.GetGameStateMachine<IGameStateMachine>();
                Assert.True(RunningGame.RunFramesUntil(() => stateMachine.ActiveStateIs("Idle"), LobbyWait), "not idle after the start");
                job(container, slot, reelsGame, stateMachine, server);
            });
        }
    }
}
