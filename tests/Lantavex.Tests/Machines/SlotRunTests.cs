using System;
using System.Linq;
using Autofac;
using Slots.Common;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using Xunit;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;

namespace Lantavex.Tests.Machines
{
    // A machine of the lobby opened in the running game and spun, against the stand-in game server.
    [Collection("Device")]
    public class SlotRunTests
    {
        private static readonly TimeSpan SlotWait = TimeSpan.FromSeconds(5);

        [Theory]
        [InlineData(59)]
        [InlineData(4)]
        [InlineData(22)]
        [InlineData(57)]
        [InlineData(66)]
        [InlineData(77)]
        [InlineData(78)]
        [InlineData(84)]
        [InlineData(38)]
        [InlineData(61)]
        [InlineData(82)]
        [InlineData(251)]
        [InlineData(55)]
        [InlineData(49)]
        [InlineData(42)]
        [InlineData(121)]
        [InlineData(136)]
        [InlineData(99)]
        [InlineData(253)]
        [InlineData(274)]
        [InlineData(238)]
        [InlineData(3)]
        [InlineData(79)]
        [InlineData(14)]
        [InlineData(29)]
        [InlineData(74)]
        [InlineData(124)]
        [InlineData(255)]
        [InlineData(114)]
        [InlineData(223)]
        [InlineData(105)]
        [InlineData(349)]
        [InlineData(367)]
        [InlineData(414)]
        [InlineData(348)]
        [InlineData(211)]
        [InlineData(215)]
        [InlineData(221)]
        [InlineData(244)]
        [InlineData(119)]
        [InlineData(217)]
        [InlineData(254)]
        [InlineData(109)]
        [InlineData(116)]
        [InlineData(369)]
        [InlineData(394)]
        [InlineData(393)]
        [InlineData(306)]
        [InlineData(292)]
        [InlineData(307)]
        [InlineData(286)]
        [InlineData(231)]
        [InlineData(257)]
        [InlineData(137)]
        [InlineData(149)]
        [InlineData(118)]
        [InlineData(167)]
        [InlineData(83)]
        [InlineData(411)]
        [InlineData(275)]
        [InlineData(341)]
        [InlineData(364)]
        [InlineData(373)]
        [InlineData(374)]
        [InlineData(355)]
        [InlineData(409)]
        [InlineData(336)]
        [InlineData(371)]
        [InlineData(403)]
        [InlineData(73)]
        [InlineData(204)]
        [InlineData(150)]
        [InlineData(226)]
        [InlineData(125)]
        [InlineData(139)]
        [InlineData(202)]
        [InlineData(265)]
        [InlineData(171)]
        [InlineData(186)]
        [InlineData(361)]
        [InlineData(388)]
        [InlineData(399)]
        [InlineData(363)]
        [InlineData(305)]
        [InlineData(360)]
        [InlineData(189)]
        [InlineData(220)]
        [InlineData(233)]
        [InlineData(246)]
        [InlineData(344)]
        [InlineData(337)]
        [InlineData(379)]
        [InlineData(203)]
        [InlineData(284)]
        [InlineData(152)]
        [InlineData(179)]
        [InlineData(111)]
        [InlineData(333)]
        [InlineData(256)]
        [InlineData(291)]
        [InlineData(293)]
        [InlineData(290)]
        [InlineData(343)]
        [InlineData(332)]
        [InlineData(126)]
        [InlineData(87)]
        [InlineData(377)]
        [InlineData(370)]
        [InlineData(408)]
        [InlineData(181)]
        [InlineData(234)]
        [InlineData(261)]
        [InlineData(129)]
        [InlineData(140)]
        [InlineData(404)]
        [InlineData(190)]
        [InlineData(191)]
        [InlineData(239)]
        [InlineData(161)]
        [InlineData(155)]
        [InlineData(176)]
        [InlineData(287)]
        [InlineData(308)]
        [InlineData(366)]
        [InlineData(372)]
        [InlineData(159)]
        [InlineData(91)]
        [InlineData(401)]
        [InlineData(282)]
        [InlineData(283)]
        [InlineData(249)]
        [InlineData(263)]
        [InlineData(205)]
        [InlineData(285)]
        [InlineData(135)]
        [InlineData(320)]
        [InlineData(382)]
        [InlineData(154)]
        [InlineData(322)]
        [InlineData(269)]
        [InlineData(270)]
        [InlineData(339)]
        [InlineData(252)]
        [InlineData(264)]
        [InlineData(214)]
        [InlineData(235)]
        [InlineData(340)]
        [InlineData(237)]
        [InlineData(318)]
        [InlineData(30)]
        [InlineData(311)]
        [InlineData(313)]
        [InlineData(236)]
        [InlineData(326)]
        [InlineData(353)]
        [InlineData(321)]
        [InlineData(309)]
        [InlineData(358)]
        [InlineData(362)]
        [InlineData(273)]
        [InlineData(281)]
        [InlineData(316)]
        [InlineData(319)]
        [InlineData(356)]
        [InlineData(315)]
        [InlineData(398)]
        [InlineData(262)]
        [InlineData(248)]
        [InlineData(271)]
        [InlineData(267)]
        [InlineData(245)]
        [InlineData(288)]
        [InlineData(400)]
        [InlineData(390)]
        [InlineData(178)]
        [InlineData(195)]
        [InlineData(227)]
        [InlineData(385)]
        [InlineData(219)]
        [InlineData(310)]
        [InlineData(383)]
        [InlineData(317)]
        [InlineData(330)]
        [InlineData(240)]
        [InlineData(242)]
        [InlineData(266)]
        [InlineData(112)]
        [InlineData(101)]
        [InlineData(210)]
        [InlineData(188)]
        [InlineData(184)]
        [InlineData(180)]
        [InlineData(108)]
        [InlineData(134)]
        [InlineData(138)]
        [InlineData(277)]
        [InlineData(354)]
        [InlineData(375)]
        [InlineData(141)]
        [InlineData(342)]
        [InlineData(143)]
        [InlineData(148)]
        [InlineData(175)]
        [InlineData(199)]
        [InlineData(166)]
        [InlineData(170)]
        [InlineData(278)]
        [InlineData(279)]
        [InlineData(218)]
        [InlineData(185)]
        [InlineData(276)]
        [InlineData(280)]
        [InlineData(376)]
        [InlineData(268)]
        public void MachineClickedInTheLobbyOpensAndSpins(int id) =>
            // the spin's first row shows one icon on every reel: a line that wins
            PlayedAndPaid(id, new[] { 1 });

        // Ten spins in a row, each pressed on the footer's spin button as a player does: before each, up to ten seconds of the
        // player's taps on the screen and presses on a shown popup's start_button, back_button, OkBtn or item_0 (and on a bet
        // choice's first bet: the choose-bet popup of 125 and 178, shown as the machine opens, waits for the player's bet), until
        // the game is idle with the button enabled. Each spin's first row shows icon 1 on every reel (a line that wins), and its
        // win is paid.
        [Theory]
        [InlineData(83)]
        [InlineData(125)]
        [InlineData(126)]
        [InlineData(129)]
        [InlineData(139)]
        [InlineData(140)]
        [InlineData(178)]
        [InlineData(202)]
        [InlineData(306)]
        public void TenSpinsInARowArePressedOnTheFootersSpinButton(int id)
        {
            SlotFeatureTests.InOpenedSlot(id, (container, slot, reelsGame, stateMachine, server) =>
            {
                var session = container.Resolve<IGameSession>();
                var components = container.Resolve<Slots.Common.Scene.Components.IComponentManager>();
                var touchPanel = container.Resolve<Monosyne.Input.AbstractTouchTranslator>().TouchPanel;
                var spinButton = slot.Footer.SlotFooter.SpinButton;
                bool Ready()
                {
                    var tap = new Monosyne.Input.Touch();
                    touchPanel.RaiseDown(tap);
                    touchPanel.RaiseUp(tap);
                    foreach (var button in Enumerable.Range(0, components.Count).Select(i => components[i]).Where(component => component != null && component != slot)
                        .SelectMany(component => component.Descendants().OfType<Monosyne.Scene.V3.Widgets.ButtonNode>())
                        .Where(button => new[] { "start_button", "back_button", "OkBtn", "item_0" }.Contains(button.Id)).ToList())
                        button.Click();
                    foreach (var plays in Enumerable.Range(0, components.Count).Select(i => components[i]).Where(component => component != null && component != slot)
                        .SelectMany(component => component.Descendants()).Where(node => node.Id == "buttons_plays").ToList())
                        plays.Descendants().OfType<Monosyne.Scene.V3.Widgets.ButtonNode>().FirstOrDefault()?.Click();
                    return stateMachine.ActiveStateIs("Idle") && !spinButton.Disabled;
                }
                for (var spin = 0; spin < 10; spin++)
                {
                    Assert.True(RunningGame.RunFramesUntil(Ready, TimeSpan.FromSeconds(10)), $"the spin button stays disabled before spin {spin + 1}");
                    var balance = session.CurrentCoins;
                    var bet = slot.BetManager.TotalFeatureValue;
                    var previous = slot.ResponseWrapper.LastResponse;
                    var asked = server.Requests.Count;
                    server.NextFirstRowIcons.Enqueue(1);
                    spinButton.Click();
                    Assert.True(RunningGame.RunFramesUntil(() => slot.ResponseWrapper.LastResponse != previous && stateMachine.ActiveStateIs("Idle"), SlotWait),
                        $"spin {spin + 1} did not end idle (state {stateMachine.GetActiveState()?.Id}, {server.Requests.Count - asked} requests sent)");
                    var won = server.Requests.Skip(asked).Sum(r => (long?)r.Answer?.SelectToken("data.spinResult.winAmount") ?? 0);
                    Assert.True(won > 0, $"spin {spin + 1} won nothing");
                    Assert.Equal(balance - bet + won, session.CurrentCoins);
                }
            });
        }

        // The spin's first row shows the scatter (the last icon) on every reel: free spins are won; the next spin's (the
        // first free spin's) shows icon 1 on every reel: a line that wins. They are played to their end and paid (the machines
        // whose free spins play so here; the README names the others and where they stop).
        [Theory]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(14)]
        [InlineData(22)]
        [InlineData(29)]
        [InlineData(30)]
        [InlineData(38)]
        [InlineData(42)]
        [InlineData(49)]
        [InlineData(55)]
        [InlineData(57)]
        [InlineData(59)]
        [InlineData(61)]
        [InlineData(66)]
        [InlineData(73)]
        [InlineData(74)]
        [InlineData(77)]
        [InlineData(78)]
        [InlineData(82)]
        [InlineData(83)]
        [InlineData(84)]
        [InlineData(87)]
        [InlineData(91)]
        [InlineData(99)]
        [InlineData(101)]
        [InlineData(105)]
        [InlineData(108)]
        [InlineData(109)]
        [InlineData(112)]
        [InlineData(114)]
        [InlineData(116)]
        [InlineData(118)]
        [InlineData(119)]
        [InlineData(121)]
        [InlineData(124)]
        [InlineData(125)]
        [InlineData(129)]
        [InlineData(134)]
        [InlineData(135)]
        [InlineData(136)]
        [InlineData(137)]
        [InlineData(138)]
        [InlineData(139)]
        [InlineData(140)]
        [InlineData(141)]
        [InlineData(143)]
        [InlineData(148)]
        [InlineData(149)]
        [InlineData(152)]
        [InlineData(154)]
        [InlineData(155)]
        [InlineData(161)]
        [InlineData(166)]
        [InlineData(167)]
        [InlineData(170)]
        [InlineData(171)]
        [InlineData(175)]
        [InlineData(176)]
        [InlineData(178)]
        [InlineData(179)]
        [InlineData(180)]
        [InlineData(181)]
        [InlineData(184)]
        [InlineData(185)]
        [InlineData(186)]
        [InlineData(188)]
        [InlineData(189)]
        [InlineData(190)]
        [InlineData(191)]
        [InlineData(195)]
        [InlineData(199)]
        [InlineData(202)]
        [InlineData(203)]
        [InlineData(204)]
        [InlineData(210)]
        [InlineData(211)]
        [InlineData(214)]
        [InlineData(215)]
        [InlineData(217)]
        [InlineData(218)]
        [InlineData(220)]
        [InlineData(221)]
        [InlineData(223)]
        [InlineData(227)]
        [InlineData(231)]
        [InlineData(233)]
        [InlineData(234)]
        [InlineData(236)]
        [InlineData(237)]
        [InlineData(238)]
        [InlineData(239)]
        [InlineData(240)]
        [InlineData(242)]
        [InlineData(244)]
        [InlineData(245)]
        [InlineData(246)]
        [InlineData(248)]
        [InlineData(249)]
        [InlineData(251)]
        [InlineData(252)]
        [InlineData(254)]
        [InlineData(255)]
        [InlineData(256)]
        [InlineData(257)]
        [InlineData(261)]
        [InlineData(262)]
        [InlineData(263)]
        [InlineData(264)]
        [InlineData(265)]
        [InlineData(266)]
        [InlineData(267)]
        [InlineData(268)]
        [InlineData(269)]
        [InlineData(270)]
        [InlineData(271)]
        [InlineData(273)]
        [InlineData(275)]
        [InlineData(276)]
        [InlineData(278)]
        [InlineData(279)]
        [InlineData(280)]
        [InlineData(281)]
        [InlineData(284)]
        [InlineData(287)]
        [InlineData(290)]
        [InlineData(291)]
        [InlineData(306)]
        [InlineData(307)]
        [InlineData(311)]
        [InlineData(313)]
        [InlineData(316)]
        [InlineData(320)]
        [InlineData(321)]
        [InlineData(326)]
        [InlineData(332)]
        [InlineData(333)]
        [InlineData(337)]
        [InlineData(339)]
        [InlineData(340)]
        [InlineData(341)]
        [InlineData(343)]
        [InlineData(348)]
        [InlineData(349)]
        [InlineData(353)]
        [InlineData(354)]
        [InlineData(363)]
        [InlineData(370)]
        [InlineData(372)]
        [InlineData(373)]
        [InlineData(375)]
        [InlineData(377)]
        [InlineData(382)]
        [InlineData(388)]
        [InlineData(399)]
        [InlineData(404)]
        [InlineData(411)]
        [InlineData(414)]
        [InlineData(205)]
        [InlineData(285)]
        [InlineData(253)]
        [InlineData(274)]
        [InlineData(150)]
        [InlineData(292)]
        [InlineData(358)]
        [InlineData(360)]
        [InlineData(362)]
        [InlineData(374)]
        [InlineData(305)]
        [InlineData(319)]
        [InlineData(355)]
        [InlineData(309)]
        [InlineData(315)]
        [InlineData(318)]
        [InlineData(344)]
        [InlineData(361)]
        [InlineData(398)]
        [InlineData(226)]
        [InlineData(288)]
        [InlineData(376)]
        [InlineData(79)]
        [InlineData(317)]
        [InlineData(330)]
        [InlineData(356)]
        [InlineData(385)]
        [InlineData(364)]
        [InlineData(283)]
        [InlineData(366)]
        [InlineData(282)]
        [InlineData(293)]
        [InlineData(409)]
        [InlineData(369)]
        [InlineData(394)]
        [InlineData(408)]
        [InlineData(401)]
        [InlineData(367)]
        [InlineData(336)]
        [InlineData(371)]
        [InlineData(400)]
        [InlineData(403)]
        [InlineData(308)]
        [InlineData(379)]
        [InlineData(393)]
        [InlineData(277)]
        [InlineData(286)]
        [InlineData(383)]
        [InlineData(219)]
        [InlineData(384)]
        [InlineData(322)]
        [InlineData(159)]
        [InlineData(235)]
        [InlineData(111)]
        [InlineData(126)]
        [InlineData(390)]
        [InlineData(310)]
        public void ScattersWinFreeSpinsThatArePlayedAndPaid(int id) => PlayedAndPaid(id, new[] { 10, 1 });

        // The scatter's spin wins, and the free spins it won win nothing: that spin's win is paid with them (340 and 310 pay it only
        // with the free spins' total).
        [Theory]
        [InlineData(340)]
        [InlineData(310)]
        public void ScatterSpinsWinIsPaidWhenItsFreeSpinsWinNothing(int id) => PlayedAndPaid(id, new[] { 10 });

        // 290's sixth plain spin from the start wins re-spins and free spins by itself, played in that order: all is paid.
        [Fact]
        public void FreeSpinsThatAPlainSpinWinsArePlayedAndPaid() => PlayedAndPaid(290, new int[0], plainSpinsBefore: 5);

        // The spin's first row shows the machine's re-spin icon on every reel (Machines.json reSpinIcon): a line that wins, and
        // re-spins, which are played to their end with those icons held and paid.
        [Theory]
        [InlineData(112)]
        [InlineData(137)]
        [InlineData(170)]
        [InlineData(180)]
        [InlineData(268)]
        [InlineData(280)]
        [InlineData(190)]
        [InlineData(287)]
        [InlineData(218)]
        [InlineData(409)]
        [InlineData(354)]
        [InlineData(367)]
        [InlineData(320)]
        [InlineData(317)]
        [InlineData(330)]
        [InlineData(356)]
        [InlineData(385)]
        [InlineData(305)]
        [InlineData(390)]
        [InlineData(155)]
        [InlineData(269)]
        [InlineData(336)]
        [InlineData(401)]
        [InlineData(290)]
        [InlineData(278)]
        [InlineData(279)]
        [InlineData(293)]
        [InlineData(366)]
        public void ReSpinsTriggeredArePlayedAndPaid(int id) => PlayedAndPaid(id, null);

        // The spin's first row shows the machine's bonus icon on every reel (Machines.json bonusIcon): a line that wins, and the
        // machine's in-game bonus game, which is played (the player's taps and picks as for the popups) through the bonus route
        // until it is closed; the game is idle again, and the bonus prize is paid once.
        [Theory]
        [InlineData(221)]
        [InlineData(322)]
        [InlineData(249)]
        [InlineData(190)]
        [InlineData(236)]
        [InlineData(280)]
        public void BonusWonIsPlayedAndPaid(int id) => PlayedAndPaid(id, null, true);

        private static void PlayedAndPaid(int id, int[] firstRows, bool bonus = false, int plainSpinsBefore = 0)
        {
            SlotFeatureTests.InOpenedSlot(id, (container, slot, reelsGame, stateMachine, server) =>
            {
                // the plain spins pressed before, each on the enabled spin button, until the game is idle again
                for (var spin = 0; spin < plainSpinsBefore; spin++)
                {
                    var before = slot.ResponseWrapper.LastResponse;
                    Assert.True(RunningGame.RunFramesUntil(() => !slot.Footer.SlotFooter.SpinButton.Disabled, SlotWait), "the spin button stays disabled");
                    slot.Footer.SlotFooter.SpinButton.Click();
                    Assert.True(RunningGame.RunFramesUntil(() => slot.ResponseWrapper.LastResponse != before && stateMachine.ActiveStateIs("Idle"), SlotWait),
                        $"plain spin {spin + 1} did not end idle");
                }
                var reSpins = firstRows == null && !bonus;
                firstRows ??= new[] { bonus ? server.BonusIconOf(id) : server.ReSpinIconOf(id) };
                // The footer's spin press: the bet is taken, the spin request is answered, the reels stop on the
                // response's symbols, the win is paid and the game is idle again.
                var session = container.Resolve<IGameSession>();
                var balance = session.CurrentCoins;
                var bet = slot.BetManager.TotalFeatureValue;
                foreach (var icon in firstRows)
                    server.NextFirstRowIcons.Enqueue(icon);
                var asked = server.Requests.Count;
                // A spin that wins free spins goes on as the game then goes: it plays them itself, its popups pressed and
                // the screen tapped as a player does, until the game is idle.
                var start = slot.ResponseWrapper.LastResponse;
                var responses = new System.Collections.Generic.List<SpinResponse>();
                // whether an answer told a bonus, read as it comes (the game marks the answer's bonus played once it is: BaseReelsGame)
                var bonusAnswered = false;
                var components = container.Resolve<Slots.Common.Scene.Components.IComponentManager>();
                // (a queue: a bonus game shows its popups from its own thread, 249's jackpot popup, while the test reads them, and
                // the component manager may then tell a scene that is gone, null)
                var popups = new System.Collections.Concurrent.ConcurrentQueue<Monosyne.Components.GameComponent>();
                components.Added += component => { if (component != null) popups.Enqueue(component); };
                // and a popup shown already as the slot opened (344's feature bet popup, when its start popup closed before)
                Enumerable.Range(0, components.Count).Select(i => components[i])
                    .Where(component => component != slot && !(component is ZALVETIA.Common.UI.UserInterface.Lobby.LobbyScreen)).ToList().ForEach(popups.Enqueue);
                // The reels stop on the last answer's symbols: each engine's part of them, or the reels game's. They are
                // read as they are at the end, or, when the free spins end, as that state is entered (its work may put
                // the base game's icons on them then, as 377's Slot377FreeSpinsEndWorker does; where only the reels at the end show
                // them, those: 79 changes its free spins' own icons back to the answer's after that state is entered), or else as the last answer's
                // stop is entered (the work after the stop may change its icons, as 140's progress panel puts its substitute
                // icon on the progression icons that it collects).
                System.Collections.Generic.List<(System.Collections.Generic.List<System.Collections.Generic.List<int>> Answer,
                    System.Collections.Generic.List<System.Collections.Generic.List<int>> Shown)> Reels()
                {
                    System.Collections.Generic.List<System.Collections.Generic.List<int>> Shown(TelmeRia.Core.ReelEngine reelEngine,
                        System.Collections.Generic.List<System.Collections.Generic.List<int>> answer) => Enumerable.Range(0, answer.Count)
                        .Select(reel => Enumerable.Range(0, answer[reel].Count).Select(line => reelEngine.GetStopedIconIndex(reel, line)).ToList()).ToList();
                    if (reelsGame.GameEnvironment is MultiEngineMachineEnvironment multi)
                    {
                        // A machine of several reel engines spreads the response over them (MultiEngineResponseHolderUpdater):
                        // each active engine stops on its part of the view reels.
                        var holder = multi.MultiResponseHolder;
                        return Enumerable.Range(0, multi.MultiReelEngines.ReelEngines.Count).Where(engine => holder.IsActiveEngines[engine])
                            .Select(engine => (holder.SubViewReels[engine], Shown(multi.MultiReelEngines.ReelEngines[engine], holder.SubViewReels[engine]))).ToList();
                    }
                    var viewReels = slot.ResponseWrapper.LastResponse.ViewReels;
                    return new System.Collections.Generic.List<(System.Collections.Generic.List<System.Collections.Generic.List<int>>,
                        System.Collections.Generic.List<System.Collections.Generic.List<int>>)> { (viewReels, Shown(reelsGame.ReelEngine, viewReels)) };
                }
                SpinResponse endAnswer = null;
                System.Collections.Generic.List<(System.Collections.Generic.List<System.Collections.Generic.List<int>>,
                    System.Collections.Generic.List<System.Collections.Generic.List<int>>)> reelsAtEnd = null;
                foreach (var end in ((Monosyne.Fsm.ExclusiveState)stateMachine.GetActiveState().Root).FindAllStatesById("EndOfFreeSpins").ToList())
                    end.Entering += () =>
                    {
                        endAnswer = slot.ResponseWrapper.LastResponse;
                        reelsAtEnd = Reels();
                    };
                SpinResponse stopAnswer = null;
                System.Collections.Generic.List<(System.Collections.Generic.List<System.Collections.Generic.List<int>>,
                    System.Collections.Generic.List<System.Collections.Generic.List<int>>)> reelsAtStop = null;
                foreach (var stop in ((Monosyne.Fsm.ExclusiveState)stateMachine.GetActiveState().Root).FindAllStatesById("Stop").ToList())
                    stop.Entering += () =>
                    {
                        stopAnswer = slot.ResponseWrapper.LastResponse;
                        reelsAtStop = Reels();
                    };
                var touchPanel = container.Resolve<Monosyne.Input.AbstractTouchTranslator>().TouchPanel;
                // The game waits for the player when it is idle, or when its state's action is done (no state of it is
                // still entering) and the state stays; the answers that come meanwhile are kept.
                var state = stateMachine.GetActiveState();
                var stays = System.Diagnostics.Stopwatch.StartNew();
                void Collect()
                {
                    var last = slot.ResponseWrapper.LastResponse;
                    if (last != null && last != start && !responses.Any(r => ReferenceEquals(r, last)))
                        responses.Add(last);
                    bonusAnswered |= last != null && last.IsBonus;
                }
                // each answer is kept as the game's state changes on it too (answers that follow each other within a frame)
                ((Monosyne.Fsm.ExclusiveState)stateMachine.GetActiveState().Root).StateChanged += _ => Collect();
                bool Waits()
                {
                    Collect();
                    if (stateMachine.GetActiveState() != state)
                    {
                        state = stateMachine.GetActiveState();
                        stays.Restart();
                    }
                    var busy = false;
                    for (var active = state; active != null; active = active.Parent)
                        busy |= active.IsEnterActionRunning;
                    return stateMachine.ActiveStateIs("Idle") || !busy && stays.Elapsed > TimeSpan.FromSeconds(1);
                }
                void Presses()
                {
                    // the player's tap on the screen closes a popup that waits for one (388's start popup, shown as the
                    // machine opened, holds the popups queued after it)
                    var tap = new Monosyne.Input.Touch();
                    touchPanel.RaiseDown(tap);
                    touchPanel.RaiseUp(tap);
                    // a popup shown meanwhile that waits for its button (free spins' start, an end popup that closes on its
                    // back button, 307's bet choice: its first item, 384's free spins mode choice: its first mode, btn_0, 390's mini game: its first item, item_0) is pressed
                    // on as a player does: a button clicked, a widget that is no button (286's start_button) touched
                    foreach (var widget in popups.Where(components.Contains).SelectMany(component => component.Descendants()
                        .OfType<Monosyne.Scene.V3.Widgets.WidgetNode>()).Where(widget => new[] { "start_button", "back_button", "item0", "btn_0", "item_0" }.Contains(widget.Id)).ToList())
                        if (widget is Monosyne.Scene.V3.Widgets.ButtonNode button)
                            button.Click();
                        else
                            widget.Touch(new Monosyne.Events.UpEvent(tap));
                    // a popup that the machine shows in its own scene (293's jackpot popups, in jp_popups_holder) waits for its back
                    // button too
                    foreach (var back in slot.Descendants().Where(node => node.Id == "jp_popups_holder").SelectMany(holder => holder.Descendants()
                        .OfType<Monosyne.Scene.V3.Widgets.ButtonNode>()).Where(button => button.Id == "back_button").ToList())
                        back.Click();
                    // a bet choice that waits for the player's bet (178's choose-bet popup: its bets' buttons, play0, play1..., in
                    // buttons_plays) is pressed on its first bet
                    foreach (var plays in popups.Where(components.Contains).SelectMany(component => component.Descendants()).Where(node => node.Id == "buttons_plays").ToList())
                        plays.Descendants().OfType<Monosyne.Scene.V3.Widgets.ButtonNode>().FirstOrDefault()?.Click();
                    // a bonus played in the slot that waits for its start button (190's lock-it-link bonus reel, btn_start), or for a pick
                    // (236's pick items: the first one's button, item_0's), is pressed
                    if (responses.Any(response => response.IsBonus))
                        foreach (var startButton in slot.Descendants().OfType<Monosyne.Scene.V3.Widgets.ButtonNode>()
                            .Where(button => button.Id == "btn_start" || button.Id == "button" && button.Parent?.Id == "item_0").ToList())
                            startButton.Click();
                }
                for (var press = 0; press < 50 && (responses.Count == 0 || !stateMachine.ActiveStateIs("Idle")); press++)
                {
                    Presses();
                    // the spin is pressed when the game waits for it, on the footer's spin button as a player does (a
                    // disabled button takes no press); idle again after the first spin, it is done. The game plays its free
                    // spins itself: once the scatter spin is answered, the spin is pressed no more. While a state's action still
                    // runs (404's free spins end popup), or the button is disabled elsewhere, it is not pressed (the press would be
                    // taken once the game is idle, as a second bet), nor while the free spins or re-spins end (their end goes to idle
                    // on its own): the screen is tapped and the game waited for again.
                    if (!RunningGame.RunFramesUntil(Waits, SlotWait))
                        continue;
                    if (responses.Count > 0 && stateMachine.ActiveStateIs("Idle"))
                        break;
                    var answered = responses.Count;
                    var spinButton = slot.Footer.SlotFooter.SpinButton;
                    if (!spinButton.Disabled && !stateMachine.ActiveStateIs("EndOfFreeSpins") && !stateMachine.ActiveStateIs("EndOfRespins") && (answered == 0 || firstRows.FirstOrDefault() != 10))
                    {
                        // the bet taken is the one shown as the spin is pressed (the puzzle tooltip's play button raises it to the puzzle's)
                        if (answered == 0)
                            bet = slot.BetManager.TotalFeatureValue;
                        spinButton.Click();
                    }
                    else
                    {
                        // waited for again from now (a request or popup slower than the wait, on a loaded machine, took all the presses at once);
                        // an idle game's disabled button is given frames to be enabled; a tooltip that holds it until its play button
                        // is pressed (152's, 161's and 185's puzzle tooltip, btn_play) is pressed on as a player does
                        foreach (var play in slot.Descendants().OfType<Monosyne.Scene.V3.Widgets.ButtonNode>().Where(button => button.Id == "btn_play").ToList())
                            play.Click();
                        stays.Restart();
                        RunningGame.RunFramesUntil(() => !spinButton.Disabled, TimeSpan.FromMilliseconds(200));
                        continue;
                    }
                    RunningGame.RunFramesUntil(() => Waits() && responses.Count > answered, SlotWait);
                }

                // a prize that the game keeps until the player collects it (159's towers keep its line wins) is collected once the
                // game is idle: its collect button is pressed, as a player does
                void Collected()
                {
                    foreach (var collect in slot.Descendants().OfType<Monosyne.Scene.V3.Widgets.ButtonNode>().Where(button => button.Id == "collect_btn").ToList())
                    {
                        var coins = session.CurrentCoins;
                        collect.Click();
                        RunningGame.RunFramesUntil(() => session.CurrentCoins != coins, SlotWait);
                    }

                    // a popup still shown once the game is idle waits for its back button (226's quick-hit jackpot popup pays the
                    // spin's win as it closes): it is pressed on until it closes, as a player does
                    for (var wait = 0; wait < 50; wait++)
                    {
                        var backButtons = popups.Where(components.Contains).SelectMany(component => component.Descendants()
                            .OfType<Monosyne.Scene.V3.Widgets.ButtonNode>()).Where(button => button.Id == "back_button").ToList();
                        if (backButtons.Count == 0)
                            break;
                        backButtons.ForEach(button => button.Click());
                        RunningGame.RunFramesUntil(() => !popups.Any(components.Contains), TimeSpan.FromMilliseconds(200));
                    }
                }
                Collected();

                // the requests that the game sent on its own (61's start game as its free spins end) are answered before the
                // app is closed, as a player's app is not closed with one in flight
                RunningGame.RunFramesUntil(() => ApiCommunication.API.Infra.ApiRequestManager.Open == 0, SlotWait);
                Assert.True(responses.Count > 0 && stateMachine.ActiveStateIs("Idle"), "not idle after the spin");
                Assert.Contains(server.Requests, request => request.Path.EndsWith($"/{id}/spin") || request.Path.EndsWith($"/{id}/extendedSpin"));
                if (reelsGame.GameEnvironment is MultiEngineMachineEnvironment multi)
                    Assert.Contains(true, multi.MultiResponseHolder.IsActiveEngines);
                var reels = reelsAtEnd != null && endAnswer == slot.ResponseWrapper.LastResponse ? reelsAtEnd : Reels();
                bool Shows(System.Collections.Generic.List<(System.Collections.Generic.List<System.Collections.Generic.List<int>> Answer,
                    System.Collections.Generic.List<System.Collections.Generic.List<int>> Shown)> read) =>
                    read.All(r => r.Answer.Count == r.Shown.Count && r.Answer.Zip(r.Shown).All(p => p.First.SequenceEqual(p.Second)));
                if (!Shows(reels) && Shows(Reels()))
                    reels = Reels();
                if (!Shows(reels) && reelsAtStop != null && stopAnswer == slot.ResponseWrapper.LastResponse && Shows(reelsAtStop))
                    reels = reelsAtStop;
                foreach (var (answer, shown) in reels)
                    Assert.Equal(answer, shown);
                // (an answer without reels is no spin: 384's answer to its free spins mode choice comes between the spin and its first free spin)
                Assert.True(firstRows.Length == 0 || responses.Where(r => r.ViewReels != null).ElementAt(firstRows.Length - 1).WinAmount > 0, "the spin won nothing");
                Assert.True(firstRows.Length < 2 || responses.Any(r => r.FreeSpins.IsBegin || r.FreeSpins.Count > 0 || r.TotalFreeSpins > 0
                    || r.NewFreeSpinsCount > 0 || r.WinLines.Any(line => line.FreeSpinsCount > 0)), "no free spins were given");
                Assert.True(!reSpins || responses.Any(r => r.ReSpinCount > 0) && responses.Last().ReSpinCount == 0, "no re-spins were given and played");
                Assert.True(!bonus || bonusAnswered && server.Requests.Skip(asked).Any(r => r.Path.EndsWith($"/{id}/bonus")
                    && (string)r.Answer?.SelectToken("data.bonusState") == "CLOSED"), "no bonus was given and played");
                // each answer's win as the server answered it (spinResult.winAmount, or WinInfo's WinAmount under the machine's name
                // for it): the machine's code may change the response's WinAmount after (282's response modifier sets the last free
                // spin's to their total, 293's free spins controller the scatter spin's to 0)
                // (and a bonus game's prize as its closing answer tells it, totalWin)
                long Won() => server.Requests.Skip(asked).Sum(r => (long?)(r.Answer?.SelectToken("data.spinResult.winAmount") ?? r.Answer?.SelectTokens("data..WinAmount").FirstOrDefault()
                    ?? (r.Path.EndsWith($"/{id}/bonus") ? r.Answer?.SelectToken("data.totalWin") : null)) ?? 0);
                Assert.Equal(balance - bet + Won(), session.CurrentCoins);
                // and the coins shown are the server's balance, as the machine's last answer tells it (userStatus, or a Maas answer's UserBalance)
                var told = server.Requests.Last(r => r.Path.Contains($"/{id}/")).Answer;
                var serverBalance = (long?)(told?.SelectToken("data.userStatus.balanceInCoins") ?? told?.SelectToken("data.UserBalance.BalanceInCoins"));
                Assert.True(serverBalance == null || serverBalance == session.CurrentCoins, $"{session.CurrentCoins} coins shown, {serverBalance} on the server");

                // idle again after its free spins, re-spins or bonus, the game takes the next spin from the footer's spin button,
                // answered (the popups of what it wins pressed on as above) and paid
                if (firstRows.Length < 2 && !reSpins && !bonus)
                    return;
                var next = slot.Footer.SlotFooter.SpinButton;
                Assert.True(RunningGame.RunFramesUntil(() => stateMachine.ActiveStateIs("Idle") && !next.Disabled, SlotWait), "the spin button stays disabled once idle");
                (balance, bet, asked) = (session.CurrentCoins, slot.BetManager.TotalFeatureValue, server.Requests.Count);
                var previous = slot.ResponseWrapper.LastResponse;
                server.NextFirstRowIcons.Enqueue(1);
                next.Click();
                bool Answered() => slot.ResponseWrapper.LastResponse != previous && stateMachine.ActiveStateIs("Idle");
                for (var press = 0; press < 10 && !RunningGame.RunFramesUntil(Answered, SlotWait); press++)
                    Presses();
                Assert.True(Answered(), $"the next spin did not end idle (state {stateMachine.GetActiveState()?.Id}, {server.Requests.Count - asked} requests sent)");
                Collected();
                Assert.Equal(balance - bet + Won(), session.CurrentCoins);
            });
        }
    }
}
