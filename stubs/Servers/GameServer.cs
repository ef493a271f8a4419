// Stand-in for the lobby and game server, the part of StandInServer that answers the game's RPCs as
// ApiCommunication sends them (base URL + service path + RPC method; the data as JSON, as form fields or in
// the query). It keeps, for each player, what each service was sent and answers with it, in an envelope
// that every server communicator of the game reads (data/result, service and result codes); and it plays
// the machines' Maas requests ({slotId}/startGame, spin, freeSpin, reSpin, playBonusGame; the bets with their tokens
// also from the smart bet service's external/bets/eligibility/{slotId}): the bet is
// taken from the player's balance, the reels are drawn from the machine and the count of the player's spins, and a line of equal icons
// from the first reel wins, three scatters (the last icon) give free spins (not on a free spin); and the machine service's requests of the
// older machines (slots/{id}/startGame, state, spin), with the bets as game features and the bet chosen by its id, played
// on the machine's reels as the data file Machines.json beside this file holds them (five reels of three rows where it names
// none) and with its feature bets where it has them; there scatters on four reels from the first give free spins, which the next spins play
// free on the bet that won them (the spin result's freeSpins left, totalFreeSpins, newFreeSpinsCount, freeSpinsAmount: the win
// from the spin that won them on), a jackpot's
// icon on every reel wins that jackpot, whose pool grows from the bets, a machine's re-spin icon on every reel gives re-spins, played
// as the next spins with those icons held (reSpinCount left, totalReSpins; see MachineSpin), as the Maas machines' are on
// their reSpin route, a tower's keeps the line wins of its icon until they are collected (slots/{id}/collect), and a machine's bonus
// icon on every reel gives its in-game bonus game, played on slots/{id}/bonus (see MachineBonus). The lobby's game catalog
// (client-types/{id}/game-types) is the list of games with their sub-games (the machines) that the data file
// GameCatalog.json beside this file holds.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Servers
{
    public partial class StandInServer
    {
        public const long StartBalance = 1000000;
        private const int ReelCount = 5;
        private const int LineCount = 3;
        private const int IconCount = 10;
        private const int FreeSpinsPerScatterWin = 5;
        private const int ReSpinsPerIconWin = 3;
        private static readonly long[] BetValues = { 100, 500, 1000, 5000 };
        private static readonly string[] SessionFields = { "sessionToken", "sessionId", "session_id", "userId", "user_id" };

        private readonly ConcurrentDictionary<string, Player> _players = new ConcurrentDictionary<string, Player>();

        private class Player
        {
            public long Balance = StartBalance;
            public long LastBet = BetValues[0];
            public int FreeSpinsTotal;
            public int FreeSpinsPlayed;
            public long FreeSpinsWin;
            public int Spins;
            public int MachineSpins;
            public long MachineLineBets;
            public double AverageLineBet => MachineSpins == 0 ? LastBet : (double)MachineLineBets / MachineSpins;
            public int FreeSpinsLeft => FreeSpinsTotal - FreeSpinsPlayed;
            public int ReSpinsTotal;
            public int ReSpinsPlayed;
            public long ReSpinsWin;
            public long ReSpinsTriggerWin;
            public readonly HashSet<(int Reel, int Line)> ReSpinsHeld = new HashSet<(int, int)>();
            public readonly HashSet<(int Reel, int Line)> ScattersStuck = new HashSet<(int, int)>();
            public int ReSpinsLeft => ReSpinsTotal - ReSpinsPlayed;
            public long BonusPrize;
            public int BonusPicked;
            public bool BonusAtReSpinsEnd;
            public readonly Dictionary<string, JObject> Services = new Dictionary<string, JObject>();
            public readonly Dictionary<string, long> BetTokens = new Dictionary<string, long>();
            public readonly Dictionary<string, int> FeatureBetIds = new Dictionary<string, int>();
            public readonly Dictionary<string, Dictionary<int, long>> JackpotPools = new Dictionary<string, Dictionary<int, long>>();
            public readonly Dictionary<string, Dictionary<int, int>> Towers = new Dictionary<string, Dictionary<int, int>>();
        }

        // A machine as the server holds it (Machines.json): its reels and rows, the reels from the first that its lines and
        // scatters are counted over, their icons' positions too, where fewer than its reels (lineReels: 219's five, its sixth
        // the bonus reel, as its line actions read them over its five-reel engine; a guess), its pay lines where fewer than its rows
        // (lines: 246's four, one a row from the first, where its view has seven rows), whether it offers feature bets (one for
        // each count of reels from the first: the feature plays on those reels, and the bet is multiplied by their count),
        // its progressives (their ids; the stand-in keeps each at the start of its ProgressiveSize steps) and the ids of the
        // Maas progressions its start answers (each at its start, with checkpoints at half and at the end of ProgressiveSize),
        // whether its start's pay table of scatter icons is the list itself (401's ScatIcons) rather than an object holding it,
        // the types of those progressives that have one (progressiveTypes: 152's RANDOM_COLLECTIBLE puzzle progressive) and
        // the win type of those that have checkpoints (progressiveCheckpoints: at half and at the end of ProgressiveSize, each
        // worth once the bet),
        // the game zones its spins are played in (activeGameZones, for a machine of several zones; the stand-in plays the first),
        // and its jackpots (jackpotIcons: the id of each progressive that a spin may award, with the icon that wins it),
        // its towers (towerIcons: the id of each progressive that keeps the line wins of its icon until they are collected,
        // with that icon: 159's tower 1 and its long icon 1; see MachineSpin and MachineCollect),
        // whether its spin results carry a book (BOOK: 179's monster book), the broken tiles (brokenTiles: 171's breaking
        // tiles; the stand-in breaks none), a count (countFeature: COUNT_FEATURE, 203's goblins collected; the stand-in counts
        // none), a walked map (tileMap: MAP_FEATURE_MAP_STATE and the spin's walk, MAP_FEATURE_MOVES_RESULT, 310's; the stand-in walks no step) and the prizes its progression collected (progressivePrizes: PROGRESSIVE_PRIZES, 343's hive; the stand-in
        // collects none), the random features of its panel (randomFeatures: FALLEN_BALLS, 180's; the same every spin), further features its spin results carry (features: 292's ADDITIONAL_ITEMS, 293's FREE_SPINS_INFO), the further parts of its Maas start answer that its start reads without a check (start: 336's
        // re-spin state, 409's milestones configuration, 379's watermarks) and of its Maas spin answers (spin: 332's
        // progressions unchanged, by bet none, its rising wild not triggered; 336's, 371's, 400's and 403's fish progressions unchanged; 376's scatter progressions unchanged; 383's bet multiplier, 1; 367's
        // cash icons' prizes, left and right, at every position of its reels, ScatIcons.Icons, each 5, a guess (367 counts it times its bet over its 100 lines): a plain prize, as
        // its re-spins' end reads a value below the Minor jackpot's id, 2, and its sticky icons one below 3, as a jackpot's id), whether its spin answers' bet is an object
        // holding the value (betObject: 379's Bet.Value) rather than the value itself, and the wedges of its wheel
        // (wheelWedges: 370's and 404's 16) with the prize types they may hold (wheelPrizes, as the machine names them),
        // the mode its free spins are played in (freeSpinMode: 286's slot of free spins; none where not given; -1, on every spin,
        // where the machine reads -1 as no mode: 344's, whose IsSuperFreeSpinsMode is any mode above -1), and whether
        // the spin whose scatters give free spins says so as a scatter of free spins (scatterFreeSpins: scatter, scatterType
        // FREE_SPINS, which 286's scatter state reads to start its free spins), whether the player chooses the mode of the free spins
        // a spin won before they are played (freeSpinSelection: 384's selectFreeSpinMode route; the stand-in gives its first mode), or as a mini game's pick (freeSpinsMiniGame: 390's miniGame route, a guess; the stand-in gives them for any pick), whether its scatters stick through its free spins (stickyScatters: 383's), whether its Maas free spins' win (AccumulatedWin) holds the spin's that won them (freeSpinsWinOfWinningSpin: 366's, whose footer worker pays that spin's win only with the total, a guess), and the names its Maas start and spin
        // answers' parts go under where it names them otherwise (names: 366's; routeNames, for one route's answers: 336's free spins in
        // its spin answers under f and t, and its free spin answers' parts under their short names), and whether its spin results carry the win of the
        // falls the spin began (collapsingWin: collapsingWinAmount, which the free-fall machines 57, 61, 84 and 99 pay, and 218 for a
        // spin of its re-spins, 293 for the last; the stand-in's icons fall no further, so it is the spin's own win; or, collapsingReSpinsWin, what its
        // re-spins won so far, the spin that gave them included: 320's end of re-spins pays the last one's; or, reSpinsWinAtEnd, the
        // re-spins' whole win as the last re-spin's winAmount, which the 317 family's end of re-spins pays, and Maas 390's), and the icon whose standing on every reel gives the machine's
        // re-spins (reSpinIcon: 112's, 137's, 170's, 180's, 218's, 268's, 280's, 287's; see MachineSpin; and of the Maas machines, whose
        // answers tell the re-spins under the names each reads, reSpins: 401's RespinsWon and Respins counters; see MaasReSpins), and the
        // icon whose standing on every reel gives the machine's in-game bonus game (bonusIcon) with the bonus id it starts with
        // (bonusLevel; see MachineSpin and MachineBonus), and its bonus answers' own names for the prize and parts (bonusWinNames, bonusAnswer: 322's),
        // and the prizes of a bonus of several picks, one each (bonusPicks: 236's free spins, then wilds), and the further icons
        // its start's pay table lists (payTableIcons: 340's cash icons, 17 to 31, whose paytable popup reads their first prizes).
        private class Machine
        {
            public int Reels { get; set; } = ReelCount;
            public int Rows { get; set; } = LineCount;
            public int LineReels { get; set; }
            public int Lines { get; set; }
            public bool FeatureBets { get; set; }
            public int[] Progressives { get; set; } = new int[0];
            public Dictionary<int, string> ProgressiveTypes { get; set; } = new Dictionary<int, string>();
            public Dictionary<int, string> ProgressiveCheckpoints { get; set; } = new Dictionary<int, string>();
            public int[] ActiveGameZones { get; set; }
            public string[] Progressions { get; set; } = new string[0];
            public bool ScatIconsList { get; set; }
            public Dictionary<int, int> JackpotIcons { get; set; } = new Dictionary<int, int>();
            public int[] PayTableIcons { get; set; } = new int[0];
            public Dictionary<int, int> TowerIcons { get; set; } = new Dictionary<int, int>();
            public bool Book { get; set; }
            public JObject Start { get; set; }
            public JObject Spin { get; set; }
            public bool BrokenTiles { get; set; }
            public bool BetObject { get; set; }
            public bool CountFeature { get; set; }
            public bool DenominationPaytable { get; set; }
            public bool TileMap { get; set; }
            public int WheelWedges { get; set; }
            public string[] WheelPrizes { get; set; } = new string[0];
            public bool ProgressivePrizes { get; set; }
            public string[] RandomFeatures { get; set; } = new string[0];
            public JObject[] Features { get; set; } = new JObject[0];
            public JObject[] ReSpinFeatures { get; set; } = new JObject[0];
            public int FreeSpinMode { get; set; }
            public bool ScatterFreeSpins { get; set; }
            public bool FreeSpinSelection { get; set; }
            public bool FreeSpinsMiniGame { get; set; }
            public bool StickyScatters { get; set; }
            public bool FreeSpinsWinOfWinningSpin { get; set; }
            public Dictionary<string, string> Names { get; set; } = new Dictionary<string, string>();
            public bool CollapsingWin { get; set; }
            public bool CollapsingReSpinsWin { get; set; }
            public bool ReSpinsWinAtEnd { get; set; }
            public int ReSpinIcon { get; set; }
            public int ReSpinsBonusRoom { get; set; }
            public int BonusIcon { get; set; }
            public int BonusLevel { get; set; }
            public int BonusRoom { get; set; }
            public int ReSpinModeId { get; set; }
            public bool BonusAtReSpinsEnd { get; set; }
            public JObject BonusAnswer { get; set; } = new JObject();
            public List<string> BonusWinNames { get; set; } = new List<string>();
            public string BonusPrizeType { get; set; } = "COINS";
            public List<JObject> BonusPicks { get; set; } = new List<JObject>();
            public int ScatterReels { get; set; } = 4;
            public Dictionary<string, string> ReSpins { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, Dictionary<string, string>> RouteNames { get; set; } = new Dictionary<string, Dictionary<string, string>>();
        }

        private const int ProgressiveSize = 10;

        // The balance that the stand-in keeps for a player (the key the requests name the player by).
        public long BalanceOf(string playerKey) => _players.TryGetValue(playerKey, out var player) ? player.Balance : StartBalance;

        private (int, JToken) AnswerGame(string path, HttpListenerRequest request, string body)
        {
            var data = RequestData(request, body);
            var key = PlayerKey(request, data);
            var player = _players.GetOrAdd(key, _ => new Player());
            var segments = path.Trim('/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0)
            {
                return (200, Envelope(new JObject { ["server"] = "stand-in", ["baseUrl"] = BaseUrl }));
            }

            var method = segments[segments.Length - 1];
            if (method == "game-types")
            {
                return (200, ListEnvelope(GameCatalog.Value));
            }

            // The dynamic assets service (assets?assetIds=a,b), answered bare as its client reads it: a pack for each
            // key asked; the stand-in holds no dynamic assets, so each pack is empty.
            if (method == "assets")
            {
                var keys = ((string)data["assetIds"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                return (200, new JArray(keys.Select(k => new JObject { ["Id"] = k, ["Data"] = new JArray() })));
            }

            lock (player)
            {
                JObject answer;
                if (segments.Length >= 3 && segments[segments.Length - 3] == "slots" && LooksLikeSlotId(segments[segments.Length - 2])
                    && (method == "startGame" || method == "state" || method == "spin" || method == "extendedSpin" || method == "collect" || method == "bonus"))
                {
                    // The machine service's requests (slots/{id}/startGame, state, spin, collect, bonus), which the older machines make;
                    // an extended spin (343's) is the spin its requestVideoslot holds, played as one.
                    answer = method == "spin" ? MachineSpin(player, segments[segments.Length - 2], data)
                        : method == "extendedSpin" ? MachineSpin(player, segments[segments.Length - 2], (JObject)data["requestVideoslot"] ?? new JObject())
                        : method == "collect" ? MachineCollect(player, segments[segments.Length - 2], data)
                        : method == "bonus" ? MachineBonus(player, segments[segments.Length - 2], data)
                        : MachineStartGame(player, segments[segments.Length - 2]);
                    if (answer == null)
                    {
                        return (400, Error(2, "The spin cannot be played: no such bet or too low a balance"));
                    }

                    return (200, Envelope(answer));
                }

                // The lobby's user info (client-types/{id}/user-info): the player's balance.
                if (method == "user-info")
                {
                    return (200, Envelope(new JObject { ["balance"] = player.Balance, ["userStatus"] = new JObject { ["balanceInCoins"] = player.Balance } }));
                }

                // The smart bet service's bets of a machine (external/bets/eligibility/{id}).
                if (segments.Length >= 2 && segments[segments.Length - 2] == "eligibility")
                {
                    return (200, Envelope(Bets(player)));
                }

                switch (method)
                {
                    case "startGame":
                        answer = StartGame(player, segments.Length >= 2 ? segments[segments.Length - 2] : "");
                        var progressions = segments.Length >= 2 ? MachineOf(segments[segments.Length - 2]).Progressions : new string[0];
                        if (segments.Length >= 2 && MachineOf(segments[segments.Length - 2]).ScatIconsList)
                        {
                            answer["ScatIcons"] = answer["ScatIcons"]["ScatIcons"];
                        }

                        if (segments.Length >= 2 && MachineOf(segments[segments.Length - 2]).Start != null)
                        {
                            answer.Merge(MachineOf(segments[segments.Length - 2]).Start.DeepClone());
                        }

                        if (segments.Length >= 2 && MachineOf(segments[segments.Length - 2]).WheelWedges > 0)
                        {
                            answer["StartMiniGame"] = StartMiniGame(segments[segments.Length - 2], MachineOf(segments[segments.Length - 2]));
                        }

                        if (progressions.Length > 0)
                        {
                            answer["Progressions"] = new JObject { ["State"] = new JObject(progressions.Select(id => new JProperty(id, new JObject
                            {
                                ["Current"] = 0, ["Target"] = ProgressiveSize, ["CheckPoints"] = new JArray(ProgressiveSize / 2, ProgressiveSize), ["UserCheckPoints"] = new JArray()
                            }))) };
                            // the state they started from, as 332's start reads it (ProgressionsInitialState): the same
                            answer["ProgressionsInitialState"] = answer["Progressions"].DeepClone();
                        }

                        Rename(answer, (segments.Length >= 2 ? MachineOf(segments[segments.Length - 2]) : new Machine()).Names);

                        break;
                    case "spin":
                    case "freeSpin":
                    case "reSpin":
                        if (segments.Length < 2 || !LooksLikeSlotId(segments[segments.Length - 2]))
                        {
                            goto default;
                        }

                        answer = Spin(player, segments[segments.Length - 2], method, data);
                        if (answer == null)
                        {
                            return (400, Error(2, "The request cannot be played: no valid bet token, too low a balance or no free spins left"));
                        }

                        break;
                    case "selectFreeSpinMode":
                        // the mode chosen for the free spins just won: the stand-in plays them all in the first (mode 0, the 5x3 reels)
                        answer = new JObject
                        {
                            ["Route"] = new JObject { ["Next"] = player.FreeSpinsLeft > 0 ? "freeSpin" : "spin" },
                            ["FreeSpinSelectionReward"] = new JObject { ["FreeSpinsWon"] = player.FreeSpinsLeft, ["FreeSpinsModeId"] = 0 },
                            ["UserBalance"] = new JObject { ["BalanceInCoins"] = player.Balance }
                        };
                        break;
                    case "miniGame" when segments.Length >= 2 && MachineOf(segments[segments.Length - 2]).FreeSpinsMiniGame:
                        // the mini game's pick (390's): the free spins just won are its reward, whatever the pick
                        answer = new JObject
                        {
                            ["Route"] = new JObject { ["Next"] = player.FreeSpinsLeft > 0 ? "freeSpin" : "spin" },
                            ["Rewards"] = new JObject { ["freeSpin"] = new JObject { ["Count"] = player.FreeSpinsLeft } }
                        };
                        break;
                    default:
                        answer = Keep(player, string.Join("/", segments.Take(segments.Length - 1)), data);
                        break;
                }

                return (200, Envelope(answer));
            }
        }

        // What the service was sent by this player so far, with this request's data merged in.
        private static JObject Keep(Player player, string service, JObject data)
        {
            if (!player.Services.TryGetValue(service, out var state))
            {
                player.Services[service] = state = new JObject();
            }

            foreach (var property in data.Properties().Where(p => !SessionFields.Contains(p.Name)))
            {
                state[property.Name] = property.Value.DeepClone();
            }

            var answer = (JObject)state.DeepClone();
            answer["balance"] = player.Balance;
            return answer;
        }

        // The start's reels are drawn from the machine (the same each run, as the spins' are).
        private static JObject StartGame(Player player, string slotId)
        {
            return new JObject
            {
                // the balance under both names the machines' start answers read (UserBalance, and 336's and 409's UserStatus)
                ["UserBalance"] = new JObject { ["BalanceInCoins"] = player.Balance },
                ["UserStatus"] = new JObject { ["BalanceInCoins"] = player.Balance },
                ["GameField"] = new JObject { ["Reels"] = Reels(Draw($"{slotId}/start", MachineOf(slotId).Reels, MachineOf(slotId).Rows)) },
                ["Route"] = new JObject { ["Next"] = player.FreeSpinsLeft > 0 ? "freeSpin" : "spin" },
                ["Bets"] = Bets(player),
                ["FreeSpins"] = FreeSpins(player),
                ["ScatIcons"] = ScatIcons(),
                // no jackpots, under both names the machines read (JackpotsInfo, and 361's JackpotInfo)
                ["Jackpots"] = new JObject { ["JackpotsInfo"] = new JArray(), ["JackpotInfo"] = new JArray() }
            };
        }

        // The wheel the start answers (StartMiniGame: one wheel of the machine's wedges, counted from 0): each wedge's prize
        // is one of the machine's prize types, worth 1 to IconCount, drawn from the machine as its reels are (the same each run).
        private static JObject StartMiniGame(string slotId, Machine machine)
        {
            var drawn = Draw($"{slotId}/wheel", machine.WheelWedges, 2);
            return new JObject
            {
                ["Items"] = new JArray(new JObject
                {
                    ["GameId"] = "RegularWheel",
                    ["Wedges"] = new JArray(Enumerable.Range(0, machine.WheelWedges).Select(wedge => new JObject
                    {
                        ["Id"] = wedge,
                        ["Prize"] = new JObject { ["Type"] = machine.WheelPrizes[drawn[wedge, 0] % machine.WheelPrizes.Length], ["Value"] = drawn[wedge, 1] }
                    }))
                })
            };
        }

        // The Maas machines' pay table of scatter icons (ScatIcons): the scatter (the last icon) pays once the bet; and the
        // values of the scatters standing on the start's reels by their positions (Icons, as 367 reads them): none.
        private static JObject ScatIcons() => new JObject
        {
            ["ScatIcons"] = new JArray(new JObject { ["IconId"] = IconCount, ["Value"] = 1, ["Multiplier"] = 1 }),
            ["Icons"] = new JObject()
        };

        // The bets offered to the player, each with a new token that a spin may be played with (its eligibility id is its
        // place in BetValues, counted from 1), as the start game and the smart bet service answer them.
        private static JObject Bets(Player player)
        {
            var bets = new JObject();
            for (var index = 0; index < BetValues.Length; index++)
            {
                var token = Guid.NewGuid().ToString("N");
                player.BetTokens[token] = BetValues[index];
                bets[BetValues[index].ToString()] = new JObject { ["Token"] = token, ["EligibleId"] = index + 1, ["BetIndex"] = index };
            }

            return new JObject { ["Bets"] = bets, ["LastBet"] = player.LastBet, ["HigherMaxBet"] = false, ["OriginalMaxBet"] = BetValues.Max() };
        }

        // The machine service's start game answer: the last spin's reels, the reel strips spun (every icon on each reel,
        // as Draw draws them), the bets offered (their ids are the
        // places in BetValues, counted from 1), the lines (one per row), the personal minimum bet (the lowest), and
        // the pay table the spins are paid by.
        private static JObject MachineStartGame(Player player, string slotId)
        {
            var machine = MachineOf(slotId);
            var features = new JArray();
            for (var index = 0; index < BetValues.Length; index++)
            {
                features.Add(new JObject { ["id"] = index + 1, ["levelId"] = 0, ["value"] = BetValues[index], ["type"] = "BET_STEP" });
            }

            features.Add(new JObject { ["id"] = BetValues.Length + 1, ["levelId"] = 0, ["value"] = PayLines(machine), ["type"] = "LINE_BET" });
            features.Add(new JObject { ["id"] = BetValues.Length + 2, ["levelId"] = 0, ["value"] = BetValues.Min(), ["type"] = "FREE_SPIN_BET" });
            // the pay table lists the machine's jackpot icons too (Machines.json jackpotIcons: 321's 27-30, whose jackpot panel
            // reads their lines) and the further icons Machines.json names (payTableIcons)
            var payTable = new JArray(Enumerable.Range(1, IconCount).Union(machine.JackpotIcons.Values).Union(machine.PayTableIcons).Select(icon => new JObject
            {
                ["id"] = icon,
                ["name"] = $"icon{icon}",
                ["prizes"] = new JArray(Enumerable.Range(1, machine.Reels).Select(length => length >= 3 ? (length - 2) * 5 : 0))
            }));
            var lastSpinResult = MachineSpinResult(Draw(Guid.NewGuid().ToString(), machine.Reels, machine.Rows), new JArray(), 0, player.LastBet,
                player.AverageLineBet, FeatureBets(player, slotId, machine));
            lastSpinResult["progressiveStates"] = ProgressiveStates(machine, JackpotPools(player, slotId, machine), new HashSet<int>(), Towers(player, slotId, machine));
            MachineFreeSpins(lastSpinResult, player, 0, machine);
            MachineReSpins(lastSpinResult, player);
            AddGameZones(lastSpinResult, machine);
            AddBook(lastSpinResult, machine);
            AddBrokenTiles(lastSpinResult, machine);
            AddCount(lastSpinResult, machine);
            AddTileMap(lastSpinResult, machine);
            AddProgressivePrizes(lastSpinResult, machine);
            AddRandomFeatures(lastSpinResult, machine);
            AddFeatures(lastSpinResult, machine);
            AddDenominationPaytable(lastSpinResult, machine, payTable);
            return new JObject
            {
                ["lastSpinResult"] = lastSpinResult,
                ["reelsToSpin"] = new JArray(Enumerable.Range(0, machine.Reels).Select(reel => new JArray(Enumerable.Range(1, IconCount)))),
                ["gameFeatures"] = features,
                ["linesCount"] = PayLines(machine),
                ["payTable"] = payTable,
                ["bonusGameCompleted"] = true,
                ["bonusLevel"] = machine.BonusLevel,
                ["userStatus"] = new JObject { ["balanceInCoins"] = player.Balance }
            };
        }

        // The pay lines of a machine: one a row, or as many as Machines.json gives (lines).
        private static int PayLines(Machine machine) => machine.Lines > 0 ? machine.Lines : machine.Rows;

        // The machine service's spin: the bet (betId, per line) times linesCount, or on a machine of feature bets times the
        // feature bet's multiplier (betMultiplierId) alone, as its client counts the bet (FeatureBetFeatureManager's
        // TotalFeatureValue), is taken from the balance; a row of three or more equal icons
        // from the first reel wins the line bet times its pay table prize; the lines are counted from 1 (line 0 is a win
        // that is no line, as the scatters' in the Maas answer).
        private JObject MachineSpin(Player player, string slotId, JObject data)
        {
            var machine = MachineOf(slotId);
            var betId = (int?)data["betId"] ?? 0;
            var linesCount = Math.Max(1, Math.Min(PayLines(machine), (int?)data["linesCount"] ?? PayLines(machine)));
            var featureBetId = machine.FeatureBets ? (int?)data["betMultiplierId"] ?? 0 : 0;
            if (featureBetId > machine.Reels || featureBetId < 0)
            {
                return null;
            }

            // While re-spins are left the spin is one of them, and else while free spins are left one of those: played free on
            // the bet that won them.
            var reSpin = player.ReSpinsLeft > 0;
            var freeSpin = !reSpin && player.FreeSpinsLeft > 0;
            var multiplier = Math.Max(1, featureBetId);
            var betLines = machine.FeatureBets ? 1 : linesCount;
            if (!freeSpin && !reSpin && (betId < 1 || betId > BetValues.Length || BetValues[betId - 1] * betLines * multiplier > player.Balance))
            {
                return null;
            }

            if (featureBetId > 0)
            {
                player.FeatureBetIds[slotId] = featureBetId;
            }

            var lineBet = freeSpin || reSpin ? player.LastBet : BetValues[betId - 1];
            if (reSpin)
            {
                player.ReSpinsPlayed++;
            }
            else if (freeSpin)
            {
                player.FreeSpinsPlayed++;
            }
            else
            {
                player.Balance -= lineBet * betLines * multiplier;
                player.LastBet = lineBet;
                player.MachineSpins++;
                player.MachineLineBets += lineBet;
                player.FreeSpinsTotal = player.FreeSpinsPlayed = 0;
                player.FreeSpinsWin = 0;
                player.ReSpinsTotal = player.ReSpinsPlayed = 0;
                player.ReSpinsWin = 0;
            }

            // A jackpot's pool grows by (its place among the machine's jackpots + 1) hundredths of each bet taken.
            var pools = JackpotPools(player, slotId, machine);
            foreach (var (id, place) in pools.Keys.ToList().Select((id, place) => (id, place)))
            {
                pools[id] += freeSpin || reSpin ? 0 : lineBet * linesCount * multiplier * (place + 1) / 100;
            }

            var icons = Draw($"{slotId}/{++player.Spins}", machine.Reels, machine.Rows);
            FirstRowAsAsked(icons);
            foreach (var (reel, line) in player.ReSpinsHeld)
            {
                icons[reel, line] = machine.ReSpinIcon;
            }

            var winLines = new JArray();
            long win = 0;
            var lineReels = machine.LineReels > 0 ? machine.LineReels : machine.Reels;
            for (var line = 0; line < linesCount; line++)
            {
                var length = 1;
                while (length < lineReels && icons[length, line] == icons[0, line])
                {
                    length++;
                }

                if (length >= 3)
                {
                    var lineWin = lineBet * (length - 2) * 5;
                    win += lineWin;
                    winLines.Add(new JObject
                    {
                        ["lineId"] = line + 1,
                        ["icons"] = new JArray(Enumerable.Range(0, length).Select(reel => line * lineReels + reel)),
                        ["winAmount"] = lineWin
                    });
                }
            }

            // Scatters (the last icon) on four or more reels in a row from the first (about one spin in 185; scatterReels: 159's one
            // reel, 310's three, a guess) give free spins: a scatter win line (the scatters of those reels) of the free spins won.
            var scatterReels = 0;
            while (scatterReels < lineReels && Enumerable.Range(0, machine.Rows).Any(line => icons[scatterReels, line] == IconCount))
            {
                scatterReels++;
            }

            var scatters = Enumerable.Range(0, machine.Rows).SelectMany(line => Enumerable.Range(0, scatterReels)
                .Where(reel => icons[reel, line] == IconCount).Select(reel => line * lineReels + reel)).ToList();
            var newFreeSpins = scatterReels >= machine.ScatterReels ? FreeSpinsPerScatterWin : 0;
            if (newFreeSpins > 0)
            {
                player.FreeSpinsTotal += newFreeSpins;
                winLines.Add(new JObject { ["lineId"] = 0, ["icons"] = new JArray(scatters), ["winAmount"] = 0, ["scatter"] = true, ["freeSpinsCount"] = newFreeSpins });
            }

            // The stand-in's jackpot rule: a jackpot whose icon (Machines.json jackpotIcons) stands on every reel, in any row, is won
            // (about one spin in 680 for each jackpot on five reels of three rows): it pays the line bet (its multiplier, 1, as the
            // machine's panel counts it) plus its pool, within the spin's win; its state tells it won once (currentProgress 1) with the
            // pool won, and its pool starts again from nothing.
            var jackpots = new HashSet<int>(machine.JackpotIcons.Where(jackpot => Enumerable.Range(0, machine.Reels)
                .All(reel => Enumerable.Range(0, machine.Rows).Any(line => icons[reel, line] == jackpot.Value))).Select(jackpot => jackpot.Key));
            win += jackpots.Sum(id => lineBet + pools[id]);
            player.Balance += win;
            // the free spins' win counts from the spin that won them (its re-spins too, played before them): 340's, 310's and 293's
            // free spins pay that spin's win only with their total
            if (freeSpin || player.FreeSpinsLeft > 0)
            {
                player.FreeSpinsWin += win;
            }

            // The stand-in's re-spin rule: the machine's re-spin icon (Machines.json reSpinIcon) on every reel, in any row, of a spin
            // that is no free spin or re-spin gives ReSpinsPerIconWin re-spins, which the next spins play free on the bet that won
            // them (the spin result's reSpinCount left, totalReSpins, reSpinAccumulatedWinAmount: what they won so far); the re-spin
            // icons that stand are held where they stand until the re-spins end, and each re-spin's win is paid with it.
            var reSpinIcons = Enumerable.Range(0, machine.Reels).SelectMany(reel => Enumerable.Range(0, machine.Rows)
                .Where(line => machine.ReSpinIcon > 0 && icons[reel, line] == machine.ReSpinIcon).Select(line => (reel, line))).ToList();
            if (!reSpin && !freeSpin && reSpinIcons.Select(icon => icon.reel).Distinct().Count() == machine.Reels)
            {
                player.ReSpinsTotal = ReSpinsPerIconWin;
            }

            if (player.ReSpinsLeft > 0)
            {
                player.ReSpinsHeld.UnionWith(reSpinIcons);
            }
            else
            {
                player.ReSpinsHeld.Clear();
            }

            if (reSpin || machine.CollapsingReSpinsWin && player.ReSpinsLeft > 0)
            {
                player.ReSpinsWin += win;
            }
            if (!reSpin && machine.CollapsingReSpinsWin)
            {
                player.ReSpinsTriggerWin = player.ReSpinsWin;
            }

            win = WinToldOfReSpin(player, machine, win, reSpin);

            // The stand-in's bonus rule: the machine's bonus icon (Machines.json bonusIcon, a guess for each machine) on every reel, in
            // any row, of a spin that is no free spin or re-spin gives its in-game bonus game (the spin result's bonus; bonusLevel, the
            // bonus id it starts with, Machines.json bonusLevel, as the start answer tells it too), played on the bonus route
            // (MachineBonus) for a prize of BonusPrizeBets times the bet, paid as it closes.
            var bonus = !reSpin && !freeSpin && machine.BonusIcon > 0 && Enumerable.Range(0, machine.Reels)
                .All(reel => Enumerable.Range(0, machine.Rows).Any(line => icons[reel, line] == machine.BonusIcon));
            // a machine whose bonus comes as the re-spins that the spin won end (bonusAtReSpinsEnd: 190's lock-it-link bonus, played on
            // the stacks that its re-spins made; a guess) gives it with the last of them
            if (machine.BonusAtReSpinsEnd)
            {
                var won = bonus;
                bonus = player.BonusAtReSpinsEnd && reSpin && player.ReSpinsLeft == 0;
                player.BonusAtReSpinsEnd = won || player.BonusAtReSpinsEnd && player.ReSpinsLeft > 0;
                // and that re-spin's whole win is its stacks' rewards (Slot190EventSenderComponent tells their sum, with the bonus
                // prize, as that answer's win): its lines pay nothing
                if (bonus)
                {
                    var rewards = (long)machine.ReSpinFeatures.SelectMany(feature => feature["values"]).Sum(value => (double)value["reward"]);
                    player.Balance += rewards - win;
                    win = rewards;
                    winLines.Clear();
                }
            }

            player.BonusPrize = bonus ? lineBet * betLines * multiplier * BonusPrizeBets : 0;

            // A machine of towers (Machines.json towerIcons: 159's) keeps the line wins of their icons in them: the first row
            // played that shows a tower's icon on every reel (159's one reel) is a line won, and the tower climbs a level (one
            // for each of its checkpoints; at its last it climbs no more, and the line wins nothing). The line is worth the bet
            // (line bet times lines) times that level's checkpoint value (1), within the spin's win, but the tower keeps it:
            // it is paid to the balance as the player collects the towers (MachineCollect).
            var towers = Towers(player, slotId, machine);
            foreach (var tower in machine.TowerIcons)
            {
                var row = Enumerable.Range(0, linesCount).Where(line => Enumerable.Range(0, machine.Reels).All(reel => icons[reel, line] == tower.Value))
                    .DefaultIfEmpty(-1).First();
                if (row >= 0 && machine.ProgressiveCheckpoints.ContainsKey(tower.Key) && towers[tower.Key] < CheckpointsAt.Length)
                {
                    towers[tower.Key]++;
                    var kept = lineBet * linesCount * multiplier;
                    win += kept;
                    winLines.Add(new JObject
                    {
                        ["lineId"] = row + 1,
                        ["icons"] = new JArray(Enumerable.Range(0, machine.Reels).Select(reel => row * machine.Reels + reel)),
                        ["winAmount"] = kept
                    });
                }
            }

            var spinResult = MachineSpinResult(icons, winLines, win, lineBet, player.AverageLineBet, FeatureBets(player, slotId, machine));
            spinResult["linesCount"] = linesCount;
            if (machine.CollapsingWin)
            {
                spinResult["collapsingWinAmount"] = win;
            }
            else if (machine.CollapsingReSpinsWin)
            {
                spinResult["collapsingWinAmount"] = player.ReSpinsWin;
            }

            MachineFreeSpins(spinResult, player, newFreeSpins, machine);
            MachineReSpins(spinResult, player);
            // a machine whose re-spins are played in a bonus room tells it while re-spins are left (reSpinsBonusRoom: 293's 1, a guess)
            if (machine.ReSpinsBonusRoom > 0 && player.ReSpinsLeft > 0)
            {
                spinResult["bonusChoosenRoom"] = machine.ReSpinsBonusRoom;
            }
            // a machine whose re-spins are played in a mode of their own tells it (reSpinModeId: 280's 2, its All Mine re-spins; a guess)
            if (machine.ReSpinModeId > 0)
            {
                spinResult["reSpinModeId"] = machine.ReSpinModeId;
            }
            // a machine whose in-game bonus is known by its bonus room tells it with the bonus (bonusRoom: 280's 106, its AllMineBonusGameId; a guess)
            if (machine.BonusRoom > 0 && bonus)
            {
                spinResult["bonusChoosenRoom"] = machine.BonusRoom;
            }

            if (machine.ScatterFreeSpins && newFreeSpins > 0)
            {
                spinResult["scatter"] = true;
                spinResult["scatterType"] = "FREE_SPINS";
            }

            spinResult["progressiveStates"] = ProgressiveStates(machine, pools, jackpots, towers);
            foreach (var id in jackpots)
            {
                pools[id] = 0;
            }

            AddGameZones(spinResult, machine);
            AddBook(spinResult, machine);
            AddBrokenTiles(spinResult, machine);
            AddCount(spinResult, machine);
            AddTileMap(spinResult, machine, newFreeSpins);
            AddProgressivePrizes(spinResult, machine);
            AddRandomFeatures(spinResult, machine);
            AddFeatures(spinResult, machine);
            // and those of its re-spins, from the spin that won them to the last (reSpinFeatures: 190's lock-it-link stack,
            // STACKED_ICONS, a guess)
            foreach (var feature in reSpin || player.ReSpinsLeft > 0 ? machine.ReSpinFeatures : new JObject[0])
            {
                ((JArray)spinResult["features"]).Add(feature.DeepClone());
            }
            if (bonus)
            {
                spinResult["bonus"] = true;
            }

            return new JObject
            {
                ["spinResult"] = spinResult,
                ["bonusLevel"] = bonus ? machine.BonusLevel : 0,
                ["winType"] = win == 0 ? "None" : win >= lineBet * linesCount * multiplier * 15 ? "BigWin" : "Regular",
                ["userStatus"] = new JObject { ["balanceInCoins"] = player.Balance }
            };
        }

        private const int BonusPrizeBets = 10;

        // The machine service's bonus route (slots/{id}/bonus: action, choice), as a machine's in-game bonus plays the bonus that
        // the last spin gave: START_BONUS_GAME opens it (bonusState OPEN) with its one prize (id 0, COINS or Machines.json bonusPrizeType:
        // 249's JACKPOT, a guess, as its wheel takes a prize of another type for free spins; worth the bonus prize:
        // CoinsPrize, bonusGamePrizes) as the player's pick (userSelection 0); BONUS_ACTION_PROCESS (the pick, or the wheel's spin)
        // closes it (CLOSED, bonusGameCompleted) with that prize won (totalWin, amount, bonusWinSum), paid to the balance once; any
        // other action (a bonus restore ignored) closes it unpaid. With no bonus open it is closed and wins nothing.
        // A bonus of several picks (Machines.json bonusPicks: 236's, a free spins count, then a wilds count; a guess) tells their
        // prizes too (bonusPrizeMessages), answers each pick with the next of them (levelAmount, its id), is closed by the last,
        // and pays no coins: the free spins picked (FreeSpinsNumber) are given, played after it.
        private static JObject MachineBonus(Player player, string slotId, JObject data)
        {
            var machine = MachineOf(slotId);
            var action = (string)data["action"];
            var prize = player.BonusPrize;
            var pick = action == "BONUS_ACTION_PROCESS" && prize > 0 && player.BonusPicked < machine.BonusPicks.Count
                ? machine.BonusPicks[player.BonusPicked++] : null;
            var closed = action != "START_BONUS_GAME" && (pick == null || player.BonusPicked == machine.BonusPicks.Count) || prize == 0;
            var won = action == "BONUS_ACTION_PROCESS" && machine.BonusPicks.Count == 0 ? prize : 0;
            player.FreeSpinsTotal += (int?)pick?["FreeSpinsNumber"] ?? 0;
            if (closed)
            {
                player.BonusPrize = 0;
                player.BonusPicked = 0;
                player.Balance += won;
            }

            var answer = new JObject
            {
                ["bonusState"] = closed ? "CLOSED" : "OPEN",
                ["bonusLevel"] = machine.BonusLevel,
                ["userSelection"] = 0,
                ["bonusPrizeMessages"] = new JArray(new[] { new JObject { ["id"] = 0, ["type"] = machine.BonusPrizeType, ["jackpotId"] = 0, ["CoinsPrize"] = prize } }
                    .Concat(machine.BonusPicks.Select(message => message.DeepClone()))),
                ["levelAmount"] = pick?["id"] ?? 0,
                ["bonusGamePrizes"] = new JArray(prize),
                ["totalWin"] = won,
                ["amount"] = won,
                ["bonusWinSum"] = won,
                ["winType"] = won == 0 ? "None" : "Regular",
                ["bonusGameCompleted"] = closed,
                ["userStatus"] = new JObject { ["balanceInCoins"] = player.Balance }
            };
            // the prize won told under the machine's own names too, and its answers' own parts (Machines.json bonusWinNames and
            // bonusAnswer: 322's BonusWinAmount, and multiplayer 1, which its final popup pays as their product)
            machine.BonusWinNames.ForEach(name => answer[name] = won);
            answer.Merge(machine.BonusAnswer.DeepClone());
            return answer;
        }

        // The machine service's collect (slots/{id}/collect: 159's Collect button, and its bet change): the towers' prize at the
        // bet sent (betId, per line, times linesCount), each level a tower climbed worth the bet times its checkpoint value (1),
        // is paid to the balance, and the towers start again from none.
        private static JObject MachineCollect(Player player, string slotId, JObject data)
        {
            var machine = MachineOf(slotId);
            var betId = (int?)data["betId"] ?? 0;
            if (betId < 1 || betId > BetValues.Length)
            {
                return null;
            }

            var linesCount = Math.Max(1, Math.Min(machine.Rows, (int?)data["linesCount"] ?? machine.Rows));
            var towers = Towers(player, slotId, machine);
            var prize = BetValues[betId - 1] * linesCount * towers.Values.Sum();
            foreach (var id in towers.Keys.ToList())
            {
                towers[id] = 0;
            }

            player.Balance += prize;
            return new JObject
            {
                ["winType"] = prize == 0 ? "None" : "Regular",
                ["userStatus"] = new JObject { ["balanceInCoins"] = player.Balance }
            };
        }

        // A spin result as the machine service writes it: the reels (each reel's icons from the top), the win lines
        // and the bet they were played with; its features: the bets offered (DENOMINATION_FEATURE, their ids) and the
        // player's average line bet over the machine's spins (AVERAGE_BET; the current bet before the first spin); and
        // the machine's feature bets (FEATURE_BET_MULTIPLIER) where it has them.
        private static JObject MachineSpinResult(int[,] icons, JArray winLines, long win, long lineBet, double averageLineBet, JObject featureBets)
        {
            var features = new JArray
            {
                new JObject { ["triggerType"] = "DENOMINATION_FEATURE", ["values"] = new JArray(Enumerable.Range(1, BetValues.Length)) },
                new JObject { ["triggerType"] = "AVERAGE_BET", ["values"] = new JArray(new JObject { ["AverageBet"] = averageLineBet }) }
            };
            if (featureBets != null)
            {
                features.Add(featureBets);
            }

            return new JObject
            {
                ["viewReels"] = new JArray(Enumerable.Range(0, icons.GetLength(0)).Select(reel => new JArray(Enumerable.Range(0, icons.GetLength(1)).Select(line => icons[reel, line])))),
                ["winLines"] = winLines,
                ["winAmount"] = win,
                ["linesCount"] = icons.GetLength(1),
                ["bet"] = new JObject { ["id"] = Array.IndexOf(BetValues, lineBet) + 1, ["levelId"] = 0, ["value"] = lineBet, ["type"] = "BET_STEP" },
                ["features"] = features
            };
        }

        // The free spins as the machine service's spin result carries them: those left (the first free spin starts
        // them when left and given are equal, the spin that leaves none after some were given ends them), those given in
        // all, those this spin gave, and what was won so far from the spin that gave them on; from the spin that gives them to the last, the machine's
        // mode they are played in (freeSpinModeId), where it has one.
        private static void MachineFreeSpins(JObject spinResult, Player player, int newFreeSpins, Machine machine)
        {
            if (machine.FreeSpinMode > 0 && player.FreeSpinsTotal > 0 || machine.FreeSpinMode < 0)
            {
                spinResult["freeSpinModeId"] = machine.FreeSpinMode;
            }

            spinResult["freeSpins"] = player.FreeSpinsLeft;
            spinResult["totalFreeSpins"] = player.FreeSpinsTotal;
            spinResult["newFreeSpinsCount"] = newFreeSpins;
            spinResult["freeSpinsAmount"] = player.FreeSpinsWin;
        }

        // The re-spins as the machine service's spin result carries them: those left (the spin that leaves none after some were
        // given ends them), those given in all, and what they won so far.
        private static void MachineReSpins(JObject spinResult, Player player)
        {
            spinResult["reSpinCount"] = player.ReSpinsLeft;
            spinResult["totalReSpins"] = player.ReSpinsTotal;
            spinResult["reSpinAccumulatedWinAmount"] = player.ReSpinsWin;
        }

        // The game zones of a machine of several zones, as its spin results name them.
        private static void AddGameZones(JObject spinResult, Machine machine)
        {
            if (machine.ActiveGameZones != null)
            {
                spinResult["activeGameZones"] = new JArray(machine.ActiveGameZones);
            }
        }

        // The tiles a spin broke, of a machine of breaking tiles: none.
        private static void AddBrokenTiles(JObject spinResult, Machine machine)
        {
            if (machine.BrokenTiles)
            {
                spinResult["brokenTilesPosition"] = new JArray();
            }
        }

        // The count of a machine whose spin results carry one (COUNT_FEATURE): nothing counted yet.
        private static void AddCount(JObject spinResult, Machine machine)
        {
            if (machine.CountFeature)
            {
                ((JArray)spinResult["features"]).Add(new JObject
                {
                    ["triggerType"] = "COUNT_FEATURE",
                    ["values"] = new JArray(new JObject { ["count"] = 0, ["points"] = new JArray() })
                });
            }
        }

        // The pay table of each bet offered, of a machine whose start popup shows them (DENOMINATION_PAYTABLE, Machines.json
        // denominationPaytable: the bet selection of 178 and of 125): the machine's pay table for every bet.
        private static void AddDenominationPaytable(JObject spinResult, Machine machine, JArray payTable)
        {
            if (machine.DenominationPaytable)
            {
                ((JArray)spinResult["features"]).Add(new JObject
                {
                    ["triggerType"] = "DENOMINATION_PAYTABLE",
                    ["values"] = new JArray(BetValues.Select(bet => payTable.DeepClone()))
                });
            }
        }

        // The map of a machine whose spins walk one (MAP_FEATURE_MAP_STATE: 310's): a row of three cells, none visited, the
        // walker on the first; and the spin's walk on it (MAP_FEATURE_MOVES_RESULT, which 310 walks as
        // each spin's reels stop): the map, from where the walker stands, of no steps (the stand-in walks it no further). The
        // walker's cell alone holds a prize, a small chest (prize 3, on the map from the start, as 310 makes a map's prizes where it starts), which
        // a spin that won free spins (newFreeSpins) reaches (a guess): the walk's prize names it (FREE_SPINS, the free spins won),
        // 310's IsFsFromChestWin with its freeSpinMode.
        private static void AddTileMap(JObject spinResult, Machine machine, int newFreeSpins = 0)
        {
            if (machine.TileMap)
            {
                var map = new JObject
                {
                    ["cells"] = new JArray { new JArray(Enumerable.Range(0, 3).Select(column => new JObject
                    {
                        ["timesVisited"] = 0, ["prizeId"] = column == 0 ? 3 : 0, ["position"] = new JObject { ["column"] = column, ["row"] = 0 }
                    })) },
                    ["currentPosition"] = new JObject { ["column"] = 0, ["row"] = 0 },
                    ["size"] = new JObject { ["rows"] = 1, ["columns"] = 3 },
                    ["completedMoves"] = new JArray()
                };
                ((JArray)spinResult["features"]).Add(new JObject { ["triggerType"] = "MAP_FEATURE_MAP_STATE", ["values"] = new JArray(map) });
                ((JArray)spinResult["features"]).Add(new JObject
                {
                    ["triggerType"] = "MAP_FEATURE_MOVES_RESULT",
                    ["values"] = new JArray(new JObject { ["gameMap"] = map.DeepClone(), ["start"] = map["currentPosition"].DeepClone(), ["completedMoves"] = new JArray() })
                });
                if (newFreeSpins > 0)
                {
                    ((JObject)spinResult["features"].Last["values"][0])["prizeInfo"] = new JObject
                    {
                        ["id"] = 3, ["fakeId"] = 3, ["type"] = "FREE_SPINS", ["position"] = map["currentPosition"].DeepClone(),
                        ["details"] = new JObject { ["freeSpins"] = newFreeSpins }
                    };
                }
            }
        }

        // The further features that a machine's spin results carry and its code reads without a check (Machines.json features:
        // 292's ADDITIONAL_ITEMS, the watermarks its free spins collected, which its end popup reads; 293's FREE_SPINS_INFO, the
        // value of its free spin icon, which its start popup reads): the same every spin.
        private static void AddFeatures(JObject spinResult, Machine machine)
        {
            foreach (var feature in machine.Features)
            {
                ((JArray)spinResult["features"]).Add(feature.DeepClone());
            }
        }

        // The random features of a machine whose panel shows them (FALLEN_BALLS, Machines.json randomFeatures: 180's panel):
        // the same row every spin.
        private static void AddRandomFeatures(JObject spinResult, Machine machine)
        {
            if (machine.RandomFeatures.Length > 0)
            {
                var values = new JArray();
                values.Add(new JArray(machine.RandomFeatures));
                ((JArray)spinResult["features"]).Add(new JObject { ["triggerType"] = "FALLEN_BALLS", ["values"] = values });
            }
        }

        // The prizes of a machine whose progression collects them (PROGRESSIVE_PRIZES): none collected yet.
        private static void AddProgressivePrizes(JObject spinResult, Machine machine)
        {
            if (machine.ProgressivePrizes)
            {
                ((JArray)spinResult["features"]).Add(new JObject
                {
                    ["triggerType"] = "PROGRESSIVE_PRIZES",
                    ["values"] = new JArray(new JObject { ["ProgressionId"] = 0, ["PrizeMessages"] = new JArray() })
                });
            }
        }

        // The book of a machine that has one (BOOK feature, Machines.json book: 292's market): its one page open, no card
        // collected or picked yet, a card at 10 gems (and 185's farm: one empty plot at 10 drops).
        private static void AddBook(JObject spinResult, Machine machine)
        {
            if (machine.Book)
            {
                var page = new JObject
                {
                    ["pageId"] = 0, ["locked"] = false, ["freePickAmount"] = 0, ["cardPrices"] = new JArray(10),
                    ["selectedCardIds"] = new JArray(), ["selectedCardIndexes"] = new JArray(), ["maxBonusPrizes"] = new JArray(),
                    ["complexCardMessages"] = new JArray(), ["prizeDetails"] = new JArray(),
                    ["farmCardMessages"] = new JArray(new JObject { ["CardId"] = 0, ["CardPrice"] = 10, ["PrizeType"] = "Corn" })
                };
                // no free spins mode is played (the book opens at idle after a mode's free spins)
                spinResult["freeSpinModeId"] = -1;
                ((JArray)spinResult["features"]).Add(new JObject
                {
                    ["triggerType"] = "BOOK",
                    ["values"] = new JArray(new JObject { ["pages"] = new JArray(page), ["currentPage"] = 0 })
                });
            }
        }

        // A machine's progressives, each at its start but for its jackpots and towers: their pools, the jackpots won by the
        // spin told won once (currentProgress), and the towers at the levels they climbed.
        private static JArray ProgressiveStates(Machine machine, Dictionary<int, long> pools, HashSet<int> won, Dictionary<int, int> towers) => new JArray(machine.Progressives.Select(id => new JObject
        {
            ["id"] = id,
            ["progressiveType"] = machine.ProgressiveTypes.TryGetValue(id, out var type) ? type : null,
            ["active"] = true,
            ["isActive"] = true,
            ["currentProgress"] = won.Contains(id) ? 1 : towers.TryGetValue(id, out var level) ? level : 0,
            ["progressiveSize"] = ProgressiveSize,
            ["coinsPrizePool"] = pools.TryGetValue(id, out var pool) ? pool : 0,
            ["checkpoints"] = machine.ProgressiveCheckpoints.TryGetValue(id, out var winType)
                ? new JArray(CheckpointsAt.Select((at, i) => new JObject
                {
                    ["id"] = i, ["coordinate"] = at, ["winType"] = winType, ["value"] = "1"
                }))
                : null // a progressive of no checkpoints sends none (the older machines' jackpot panels read checkpoints as a jackpot won: 154's)
        }));

        // Where a progressive's checkpoints stand (progressiveCheckpoints): at half and at the end of ProgressiveSize.
        private static readonly int[] CheckpointsAt = { ProgressiveSize / 2, ProgressiveSize };

        // The levels a machine's towers (towerIcons) climbed for the player (each from none).
        private static Dictionary<int, int> Towers(Player player, string slotId, Machine machine)
        {
            if (!player.Towers.TryGetValue(slotId, out var towers))
            {
                player.Towers[slotId] = towers = machine.TowerIcons.Keys.ToDictionary(id => id, id => 0);
            }

            return towers;
        }

        // The pools of a machine's jackpots that the player plays for (each from nothing).
        private static Dictionary<int, long> JackpotPools(Player player, string slotId, Machine machine)
        {
            if (!player.JackpotPools.TryGetValue(slotId, out var pools))
            {
                player.JackpotPools[slotId] = pools = machine.JackpotIcons.Keys.OrderBy(id => id).ToDictionary(id => id, id => 0L);
            }

            return pools;
        }

        // A machine's feature bets: the n-th (its id and multiplier n) plays the feature on the first n reels; the one the
        // player last spun with is the active one (the first before that).
        private static JObject FeatureBets(Player player, string slotId, Machine machine)
        {
            if (!machine.FeatureBets)
            {
                return null;
            }

            var active = player.FeatureBetIds.TryGetValue(slotId, out var id) ? id : 1;
            return new JObject
            {
                ["triggerType"] = "FEATURE_BET_MULTIPLIER",
                ["values"] = new JArray(Enumerable.Range(1, machine.Reels).Select(n => new JObject
                {
                    ["Active"] = n == active,
                    ["BetId"] = n,
                    ["BetValue"] = n,
                    ["Reels"] = new JArray(Enumerable.Range(0, n))
                }))
            };
        }

        // The free spins of the round: how many were given and how many are left to play (as the machines read
        // CurrentFreeSpinAmount: the spins left, 0 when the round has ended).
        private static JObject FreeSpins(Player player) =>
            new JObject { ["TotalFreeSpinAmount"] = player.FreeSpinsTotal, ["CurrentFreeSpinAmount"] = player.FreeSpinsLeft };

        private JObject Spin(Player player, string slotId, string method, JObject data)
        {
            long bet;
            if (method == "spin")
            {
                var token = (string)data["betToken"];
                if (token == null || !player.BetTokens.TryGetValue(token, out bet) || bet > player.Balance)
                {
                    return null;
                }

                player.Balance -= bet;
                player.LastBet = bet;
                if (player.FreeSpinsLeft <= 0)
                {
                    player.FreeSpinsTotal = player.FreeSpinsPlayed = 0;
                    player.FreeSpinsWin = 0;
                }
            }
            else
            {
                if (method == "freeSpin" && player.FreeSpinsLeft <= 0)
                {
                    return null;
                }

                bet = player.LastBet;
                if (method == "freeSpin")
                {
                    player.FreeSpinsPlayed++;
                }
            }

            // A re-spin route played while re-spins are left is one of them; a spin ends the re-spins before it.
            var reSpin = method == "reSpin" && player.ReSpinsLeft > 0;
            if (reSpin)
            {
                player.ReSpinsPlayed++;
            }
            else if (method == "spin")
            {
                player.ReSpinsTotal = player.ReSpinsPlayed = 0;
                player.ReSpinsWin = 0;
                player.ReSpinsHeld.Clear();
            }

            var machine = MachineOf(slotId);
            var icons = Draw($"{slotId}/{++player.Spins}", machine.Reels, machine.Rows);
            FirstRowAsAsked(icons);
            foreach (var (reel, line) in player.ReSpinsHeld)
            {
                icons[reel, line] = machine.ReSpinIcon;
            }
            // a machine whose scatters stick through its free spins (stickyScatters: 383's) lands none where one stuck since the
            // spin that won them (the icon below the scatter stands there)
            if (machine.StickyScatters)
            {
                if (method == "spin")
                {
                    player.ScattersStuck.Clear();
                }
                for (var reel = 0; reel < machine.Reels; reel++)
                {
                    for (var line = 0; line < machine.Rows; line++)
                    {
                        if (icons[reel, line] == IconCount && !player.ScattersStuck.Add((reel, line)))
                        {
                            icons[reel, line] = IconCount - 1;
                        }
                    }
                }
            }
            var combinations = new JArray();
            long win = 0;
            for (var line = 0; line < machine.Rows; line++)
            {
                var icon = icons[0, line];
                var length = 1;
                while (length < machine.Reels && icons[length, line] == icon)
                {
                    length++;
                }

                if (length >= 3)
                {
                    var lineWin = bet * (length - 2) * 5;
                    win += lineWin;
                    combinations.Add(new JObject
                    {
                        ["LineIndex"] = line + 1,
                        ["Positions"] = new JArray(Enumerable.Range(0, length).Select(reel => $"pos_{reel}_{line}")),
                        ["Win"] = lineWin,
                        ["IsScatter"] = false,
                        ["FreeSpins"] = 0
                    });
                }
            }

            // The machine service's re-spin rule (see MachineSpin): the re-spin icon on every reel of a spin gives
            // ReSpinsPerIconWin re-spins, played on the reSpin route with the re-spin icons held where they stand.
            var reSpinsWon = MaasReSpins(player, machine, icons, method == "spin", win, reSpin);

            // Three or more scatters (the last icon) anywhere give free spins, off the free spins and re-spins (a free spin or re-spin
            // wins no more of them, nor does a spin that gives re-spins: a guess).
            var scatters = Enumerable.Range(0, machine.Reels).SelectMany(reel => Enumerable.Range(0, machine.Rows).Where(line => icons[reel, line] == IconCount)
                .Select(line => $"pos_{reel}_{line}")).ToList();
            var freeSpinsWon = scatters.Count >= 3 && method != "freeSpin" && !reSpin && reSpinsWon == 0 ? FreeSpinsPerScatterWin : 0;
            if (freeSpinsWon > 0)
            {
                player.FreeSpinsTotal += FreeSpinsPerScatterWin;
                combinations.Add(new JObject { ["LineIndex"] = 0, ["Positions"] = new JArray(scatters), ["Win"] = 0, ["IsScatter"] = true, ["FreeSpins"] = FreeSpinsPerScatterWin });
            }

            player.Balance += win;
            if (method == "freeSpin" || freeSpinsWon > 0 && machine.FreeSpinsWinOfWinningSpin)
            {
                player.FreeSpinsWin += win;
            }

            win = WinToldOfReSpin(player, machine, win, reSpin);

            var answer = new JObject
            {
                ["WinInfo"] = new JObject { ["WinAmount"] = win },
                // what the free spins played so far won (AccumulatedWin.Value; 377 pays it as the free spins end)
                ["AccumulatedWin"] = new JObject { ["Value"] = player.FreeSpinsWin },
                ["GameField"] = new JObject { ["Reels"] = Reels(icons) },
                ["Combinations"] = new JObject { ["ReelCount"] = machine.Reels, ["Items"] = combinations },
                ["WinType"] = new JObject { ["WinType"] = win == 0 ? "None" : win >= bet * 15 ? "BigWin" : "Regular" },
                ["Route"] = new JObject { ["Next"] = player.ReSpinsLeft > 0 ? "reSpin" : freeSpinsWon > 0 && machine.FreeSpinSelection ? "selectFreeSpinMode" : freeSpinsWon > 0 && machine.FreeSpinsMiniGame ? "miniGame" : player.FreeSpinsLeft > 0 ? "freeSpin" : "spin" },
                ["Bet"] = bet,
                ["AverageBet"] = bet,
                ["UserBalance"] = new JObject { ["BalanceInCoins"] = player.Balance },
                ["FreeSpins"] = FreeSpins(player)
            };
            if (freeSpinsWon > 0)
            {
                // the spins this spin won (FreeSpinWon.Amount), sent only on the winning spin
                answer["FreeSpinWon"] = new JObject { ["Amount"] = freeSpinsWon };
            }

            if (machine.BetObject)
            {
                answer["Bet"] = new JObject { ["Value"] = bet };
            }

            // the re-spins of the round, from the spin that gives them to the last, under the names the machine reads them by
            // (Machines.json reSpins: an answer's path, [n] an item of a list, and the value it holds: the re-spins left, total,
            // won by this spin (given), what they won so far (won); any other value as it is written, as a re-spin mode's id)
            if (player.ReSpinsTotal > 0)
            {
                var values = new Dictionary<string, long> { ["left"] = player.ReSpinsLeft, ["total"] = player.ReSpinsTotal, ["given"] = reSpinsWon, ["won"] = player.ReSpinsWin };
                foreach (var field in machine.ReSpins)
                {
                    SetPath(answer, field.Key, values.TryGetValue(field.Value, out var value) ? value : (JToken)field.Value);
                }
            }

            if (machine.Spin != null)
            {
                answer.Merge(machine.Spin.DeepClone());
            }

            Rename(answer, machine.Names);
            if (machine.RouteNames.TryGetValue(method, out var routeNames))
            {
                Rename(answer, routeNames);
            }

            return answer;
        }

        // The Maas re-spins of a spin (paid spins only win them): the re-spins it gave (0 where none), the re-spin icons that stand
        // held while re-spins are left, and a re-spin's win counted in the re-spins' won so far.
        // A machine that pays its re-spins' win as they end (reSpinsWinAtEnd: the 317 family's, 305's, Maas 390's) is told it, and
        // paid it, with the last re-spin: the re-spins before it tell a win of 0 (and, with collapsingReSpinsWin, 290's, the spin
        // that gave them, told its own win, is left out of it).
        private static long WinToldOfReSpin(Player player, Machine machine, long win, bool reSpin)
        {
            if (!reSpin || !machine.ReSpinsWinAtEnd)
            {
                return win;
            }
            var told = player.ReSpinsLeft > 0 ? 0 : player.ReSpinsWin - player.ReSpinsTriggerWin;
            player.Balance += told - win;
            return told;
        }

        private static int MaasReSpins(Player player, Machine machine, int[,] icons, bool paid, long win, bool reSpin)
        {
            var reSpinIcons = Enumerable.Range(0, machine.Reels).SelectMany(reel => Enumerable.Range(0, machine.Rows)
                .Where(line => machine.ReSpinIcon > 0 && icons[reel, line] == machine.ReSpinIcon).Select(line => (reel, line))).ToList();
            var given = paid && reSpinIcons.Select(icon => icon.reel).Distinct().Count() == machine.Reels ? ReSpinsPerIconWin : 0;
            player.ReSpinsTotal += given;
            if (player.ReSpinsLeft > 0)
            {
                player.ReSpinsHeld.UnionWith(reSpinIcons);
            }
            else
            {
                player.ReSpinsHeld.Clear();
            }

            if (reSpin)
            {
                player.ReSpinsWin += win;
            }

            return given;
        }

        // Sets the value at a path of an answer (parts by name, [n] an item of a list), making the parts on the way.
        private static void SetPath(JObject answer, string path, JToken value)
        {
            JToken holder = answer;
            var parts = path.Split('.');
            for (var i = 0; i < parts.Length; i++)
            {
                var bracket = parts[i].IndexOf('[');
                var name = bracket < 0 ? parts[i] : parts[i].Substring(0, bracket);
                var last = i == parts.Length - 1 && bracket < 0;
                if (last)
                {
                    holder[name] = value;
                    break;
                }

                if (bracket < 0)
                {
                    holder = holder[name] as JObject ?? (holder[name] = new JObject());
                    continue;
                }

                var list = holder[name] as JArray ?? (JArray)(holder[name] = new JArray());
                var index = int.Parse(parts[i].Substring(bracket + 1, parts[i].Length - bracket - 2));
                while (list.Count <= index)
                {
                    list.Add(new JObject());
                }

                if (i == parts.Length - 1)
                {
                    list[index] = value;
                    break;
                }

                holder = list[index];
            }
        }

        // A Maas answer's parts under the names the machine reads them by (Machines.json names, and routeNames for one route's
        // answers); a part within a part is named by its path (FreeSpins.TotalFreeSpinAmount).
        private static void Rename(JObject answer, Dictionary<string, string> names)
        {
            foreach (var name in names)
            {
                var dot = name.Key.LastIndexOf('.');
                var holder = dot < 0 ? answer : answer.SelectToken(name.Key.Substring(0, dot)) as JObject;
                var key = name.Key.Substring(dot + 1);
                if (holder?[key] != null)
                {
                    holder[name.Value] = holder[key];
                    holder.Remove(key);
                }
            }
        }

        // The icons that a test asks the next spins' first rows to show on every reel (a line of that icon, or the scatters
        // that give free spins), one a spin, in place of the drawn ones.
        public ConcurrentQueue<int> NextFirstRowIcons { get; } = new ConcurrentQueue<int>();

        // The icon whose standing on every reel gives the machine's re-spins (Machines.json reSpinIcon; 0 where it has none).
        public int ReSpinIconOf(int slotId) => MachineOf(slotId.ToString()).ReSpinIcon;

        // The icon whose standing on every reel gives the machine's in-game bonus game (Machines.json bonusIcon; 0 where it has none).
        public int BonusIconOf(int slotId) => MachineOf(slotId.ToString()).BonusIcon;

        private void FirstRowAsAsked(int[,] icons)
        {
            if (NextFirstRowIcons.TryDequeue(out var icon))
            {
                for (var reel = 0; reel < icons.GetLength(0); reel++)
                {
                    icons[reel, 0] = icon;
                }
            }
        }

        // The reels' icons, the same for the same request GUID.
        private static int[,] Draw(string seed) => Draw(seed, ReelCount, LineCount);

        private static int[,] Draw(string seed, int reelCount, int lineCount)
        {
            byte[] hash;
            using (var sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(seed));
            }

            var random = new Random(BitConverter.ToInt32(hash, 0));
            var icons = new int[reelCount, lineCount];
            for (var reel = 0; reel < reelCount; reel++)
            {
                for (var line = 0; line < lineCount; line++)
                {
                    icons[reel, line] = random.Next(1, IconCount + 1);
                }
            }

            return icons;
        }

        private static JObject Reels(int[,] icons)
        {
            var reels = new JObject();
            for (var reel = 0; reel < icons.GetLength(0); reel++)
            {
                for (var line = 0; line < icons.GetLength(1); line++)
                {
                    reels[$"pos_{reel}_{line}"] = icons[reel, line];
                }
            }

            return reels;
        }

        private static bool LooksLikeSlotId(string segment) => segment.Any(char.IsDigit);

        // One answer that each of the game's communicators reads: the data at the top (read whole), under
        // data and result, and zero codes.
        private static JObject Envelope(JObject data)
        {
            var envelope = (JObject)data.DeepClone();
            envelope["data"] = data;
            envelope["result"] = data.DeepClone();
            envelope["service"] = new JObject { ["errorCode"] = 0, ["code"] = 0, ["statusCode"] = 0 };
            envelope["code"] = 0;
            envelope["resultCode"] = 0;
            return envelope;
        }

        // A list answer (the game catalog) under data and result, with zero codes.
        private static JObject ListEnvelope(JArray data) => new JObject
        {
            ["data"] = data.DeepClone(),
            ["result"] = data.DeepClone(),
            ["service"] = new JObject { ["errorCode"] = 0, ["code"] = 0, ["statusCode"] = 0 },
            ["code"] = 0,
            ["resultCode"] = 0
        };

        // The games with their sub-games, as the lobby's game-types answer lists them (GameCatalog.json).
        private static readonly Lazy<JArray> GameCatalog = new Lazy<JArray>(() =>
        {
            using (var stream = typeof(StandInServer).Assembly.GetManifestResourceStream("Servers.GameCatalog.json"))
            using (var reader = new System.IO.StreamReader(stream))
            {
                return JArray.Parse(reader.ReadToEnd());
            }
        });

        // The machines the server holds data for (Machines.json), by their ids; the others are of five reels of three rows.
        private static readonly Lazy<Dictionary<string, Machine>> Machines = new Lazy<Dictionary<string, Machine>>(() =>
        {
            using (var stream = typeof(StandInServer).Assembly.GetManifestResourceStream("Servers.Machines.json"))
            using (var reader = new System.IO.StreamReader(stream))
            {
                return JsonConvert.DeserializeObject<Dictionary<string, Machine>>(reader.ReadToEnd());
            }
        });

        private static Machine MachineOf(string slotId) => Machines.Value.TryGetValue(slotId, out var machine) ? machine : new Machine();

        private static JObject Error(long code, string description) => new JObject
        {
            ["service"] = new JObject { ["errorCode"] = code, ["code"] = code, ["statusCode"] = code, ["errorDescription"] = description },
            ["code"] = code,
            ["resultCode"] = code,
            ["errorDescription"] = description
        };

        // The request's data: its JSON body, or its form fields, and its query.
        private static JObject RequestData(HttpListenerRequest request, string body)
        {
            var data = new JObject();
            if (!string.IsNullOrWhiteSpace(body))
            {
                var json = ParseJson(body);
                if (json is JObject obj && obj["raw"] == null)
                {
                    data = obj;
                }
                else if (body.Contains("="))
                {
                    foreach (var pair in body.Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
                    {
                        data[WebUtility.UrlDecode(pair[0])] = ParseValue(WebUtility.UrlDecode(pair[1]));
                    }
                }
            }

            foreach (var name in request.QueryString.AllKeys.Where(k => k != null && data[k] == null))
            {
                data[name] = ParseValue(request.QueryString[name]);
            }

            return data;
        }

        private static JToken ParseValue(string value)
        {
            var trimmed = value.Trim();
            if (trimmed.StartsWith("{") || trimmed.StartsWith("["))
            {
                try
                {
                    return JToken.Parse(trimmed);
                }
                catch (JsonException)
                {
                }
            }

            return value;
        }

        private static string PlayerKey(HttpListenerRequest request, JObject data)
        {
            var header = request.Headers["sessionToken"] ?? request.Headers["Authorization"] ?? request.Headers["Cookie"];
            if (!string.IsNullOrEmpty(header))
            {
                return header;
            }

            var field = SessionFields.Select(name => (string)data[name]).FirstOrDefault(value => !string.IsNullOrEmpty(value));
            return field ?? "anonymous";
        }
    }
}
