// Stand-in for the maker's MinigameEngine library, its engine (MinigameEngine.Core): the mini-game's configuration
// (its rounds, read from the plugin's config.xml), the queue of the player's selections, the finish formula, and
// the engine that shows the rounds. Plain, as the engine stand-in is: a round's scene is loaded through the
// plugin's resource manager and put on the plugin's scene, animations end at once; a selection comes from Select
// (the player's touch); a round message with the game's total win ends the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MinigameEngine.Core.Configuration;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Messaging;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;

namespace MinigameEngine.Core.Configuration
{
    /// <summary>One round of the mini-game: its id, its scene and how many items the player picks from.</summary>
    public class RoundConfiguration
    {
        public int Id { get; set; }
        public string SceneFile { get; set; }
        public int ItemsCount { get; set; }
    }

    public class MiniGameConfiguration
    {
        public List<RoundConfiguration> Rounds { get; } = new List<RoundConfiguration>();
    }
}

namespace MinigameEngine.Infrastructure.Configuration
{
    /// <summary>Reads the mini-game's config.xml: its round elements (id, scene, items).</summary>
    public class XmlMiniGameConfigurationReader : IDisposable
    {
        private readonly Stream _stream;

        public XmlMiniGameConfigurationReader(Stream stream) { _stream = stream; }

        public MiniGameConfiguration Read()
        {
            var configuration = new MiniGameConfiguration();
            if (_stream == null)
            {
                return configuration;
            }

            var document = XDocument.Load(_stream);
            foreach (var round in document.Descendants().Where(e => string.Equals(e.Name.LocalName, "round", StringComparison.OrdinalIgnoreCase)))
            {
                configuration.Rounds.Add(new RoundConfiguration
                {
                    Id = (int?)round.Attribute("id") ?? configuration.Rounds.Count,
                    SceneFile = (string)round.Attribute("scene"),
                    ItemsCount = (int?)round.Attribute("items") ?? 0
                });
            }

            return configuration;
        }

        public void Dispose() { _stream?.Dispose(); }
    }
}

namespace MinigameEngine.Core.Helpers
{
    /// <summary>
    /// One selection at a time goes to the server: a selection made while another is answered waits, and is handed
    /// on (Proceed()) when the answer came; a stopped queue hands on nothing.
    /// </summary>
    public class QueueManager<T> where T : class
    {
        private readonly Queue<T> _queue = new Queue<T>();
        private bool _busy;

        public bool IsStop { get; set; }

        public T Proceed(T item)
        {
            if (IsStop)
            {
                return null;
            }

            if (_busy)
            {
                _queue.Enqueue(item);
                return null;
            }

            _busy = true;
            return item;
        }

        public T Proceed()
        {
            if (!IsStop && _queue.Count > 0)
            {
                return _queue.Dequeue();
            }

            _busy = false;
            return null;
        }

        public void Clear()
        {
            _queue.Clear();
            _busy = false;
        }
    }

    /// <summary>The formula the finish of a mini-game shows: the total bet times the multiplier won.</summary>
    public static class WinFormulaFormatter
    {
        public static string GetFinishFormula(double totalWin, double totalBet)
        {
            if (totalBet <= 0)
            {
                return totalWin.ToString("0");
            }

            return $"{totalBet:0} x {totalWin / totalBet:0.##} = {totalWin:0}";
        }
    }
}

namespace MinigameEngine.Core
{
    /// <summary>The items of a round the player can still pick.</summary>
    public class SelectionInfo
    {
        public List<int> AllIndex { get; } = new List<int>();
    }

    public interface IMiniGame : IDisposable
    {
        event EventHandler<SelectionEventArgs> OnUserSelection;
        event EventHandler<IGameMessage> OnGameEnded;
        event EventHandler<RoundReadyEventArgs> OnRoundReady;
        event EventHandler OnRoundLoaded;

        int CurrentRoundIndex { get; }
        bool IsBusy { get; }

        void LoadRound(INextRoundMessage message, bool isFirst);
        void Start(INextRoundMessage startMessage, IList<IMessageCore> restoreMessages);
        void ProceedMessage(IMessageCore message, bool isRestore = false);
        SelectionInfo GetSelectionInfo(int roundIndex);
        void Select(int index);
        void Pause(bool pause);
        void Stop();
    }

    public class MiniGameEngine : IMiniGame
    {
        private readonly ContainerNode _scene;
        private readonly MiniGameConfiguration _configuration;
        private readonly FadeWidgetNode _fade;
        private readonly ICommonService _commonService;
        private readonly IResourceManager _resourceManager;
        private readonly Dictionary<int, SelectionInfo> _selections = new Dictionary<int, SelectionInfo>();
        private ContainerNode _roundScene;
        private bool _stopped;

        public MiniGameEngine(ContainerNode scene, MiniGameConfiguration configuration, FadeWidgetNode fade,
            ICommonService commonService, IResourceManager resourceManager)
        {
            _scene = scene;
            _configuration = configuration ?? new MiniGameConfiguration();
            _fade = fade;
            _commonService = commonService;
            _resourceManager = resourceManager;
        }

        public event EventHandler<SelectionEventArgs> OnUserSelection;
        public event EventHandler<IGameMessage> OnGameEnded;
        public event EventHandler<RoundReadyEventArgs> OnRoundReady;
        public event EventHandler OnRoundLoaded;

        public int CurrentRoundIndex { get; private set; }
        public bool IsBusy => false;
        public bool IsPaused { get; private set; }

        /// <summary>Shows the round of the message: its scene, its items all free to pick.</summary>
        public void LoadRound(INextRoundMessage message, bool isFirst)
        {
            CurrentRoundIndex = message.RoundId;
            var round = _configuration.Rounds.FirstOrDefault(r => r.Id == message.RoundId);

            if (_roundScene != null)
            {
                _scene.RemoveChild(_roundScene);
                _roundScene = null;
            }

            if (round?.SceneFile != null && _resourceManager != null)
            {
                _roundScene = _resourceManager.LoadScene(round.SceneFile);
                if (_roundScene != null)
                {
                    _scene.AddChild(_roundScene);
                    if (_scene.Game is Monosyne.Game game)
                    {
                        _commonService?.CenterScene(_roundScene, game);
                    }
                }
            }

            var selection = new SelectionInfo();
            selection.AllIndex.AddRange(Enumerable.Range(0, round?.ItemsCount ?? 0));
            _selections[message.RoundId] = selection;

            OnRoundLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Start(INextRoundMessage startMessage, IList<IMessageCore> restoreMessages)
        {
            _stopped = false;
            if (restoreMessages != null)
            {
                foreach (var message in restoreMessages)
                {
                    ProceedMessage(message, true);
                }
            }

            OnRoundReady?.Invoke(this, new RoundReadyEventArgs(CurrentRoundIndex));
        }

        /// <summary>The answer of a selection: a next round loads, the game's total win ends the game.</summary>
        public void ProceedMessage(IMessageCore message, bool isRestore = false)
        {
            switch (message)
            {
                case INextRoundMessage nextRound:
                    LoadRound(nextRound, false);
                    OnRoundReady?.Invoke(this, new RoundReadyEventArgs(CurrentRoundIndex));
                    break;
                case IRoundMessage round when round.Result == MessageResult.IdleAnimation:
                    break;
                case IRoundMessage round:
                    if (round.SelectionArgs != null && _selections.TryGetValue(CurrentRoundIndex, out var selection))
                    {
                        selection.AllIndex.Remove(round.SelectionArgs.Index);
                    }

                    if (round.Values.ContainsKey("TotalWinResult"))
                    {
                        _stopped = true;
                        OnGameEnded?.Invoke(this, round);
                    }
                    break;
            }
        }

        public SelectionInfo GetSelectionInfo(int roundIndex)
        {
            return _selections.TryGetValue(roundIndex, out var selection) ? selection : new SelectionInfo();
        }

        /// <summary>The player picks an item of the current round.</summary>
        public void Select(int index)
        {
            if (_stopped || IsPaused)
            {
                return;
            }

            OnUserSelection?.Invoke(this, new SelectionEventArgs(index, index));
        }

        public void Pause(bool pause) { IsPaused = pause; }

        public void Stop() { _stopped = true; }

        public void Dispose()
        {
            if (_roundScene != null)
            {
                _scene.RemoveChild(_roundScene);
                _roundScene = null;
            }

            OnUserSelection = null;
            OnGameEnded = null;
            OnRoundReady = null;
            OnRoundLoaded = null;
        }
    }
}
