/*
 * Drives the animations and texts of one quest panel whose scene holds two child containers,
 * "girl" and "wild". The lamp, tier decor, counter, reel-number and progress nodes are collected
 * from both containers, so each update is applied to both. Non-async methods start actions through
 * a Slot125ActionActivatorProvider and return at once. Async methods start actions on the scene's
 * FramePulse and return the task that StartActionAsync gives back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.SlotCommon.Slot223;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot223.Progressive.Quest
{
    internal class QuestView
    {
        private readonly AbstractNode _scene;
        private readonly Slot125ActionActivatorProvider _actionActivatorProvider;
        
        /// <summary>
        /// Templates with {0} are filled by string.Format with a lamp or tier index; for example,
        /// LampActivateTemplate with 3 gives "step_3_static".
        /// </summary>
        private const string LampName = "light_indicator_{0}";
        private const string ReelsName = "reels_numbers";
        private const string ProgressName = "collect_symbols_txt";

        private const string LampActivateTemplate = "step_{0}_static";
        private const string LampChangeTemplate = "step_{0}_anim";
        private const string LampLoseTemplate = "step_{0}_lose";
        private const string LampChangeNoAnimationTemplate = "step_{0}_transition";
        
        private const string TierActivateTemplate = "tier_{0}";

        private const string TierEffectName = "tier_decor";

        private const string CounterUpdateName = "counters_update_anim";
        
        private const string ProgressTemplate = "{0}/{1}";

        /// <summary>
        /// Raised partway through a lamp change, from the timed sequence in the private
        /// ActivateLampAsync.
        /// </summary>
        public event Action QuestChanged;

        /// <summary>
        /// Entry 0 is the girl container and entry 1 is the wild container; the lamp methods
        /// animate both.
        /// </summary>
        private readonly List<AbstractNode> _girlAndWild = new List<AbstractNode>();
        private readonly List<AbstractNode> _lamps = new List<AbstractNode>();
        private readonly List<AbstractNode> _tierEffects = new List<AbstractNode>();
        private readonly List<AbstractNode> _progressUpdateAnimations = new List<AbstractNode>();
        private readonly List<AbstractTextRendererNode> _reelsNumbers = new List<AbstractTextRendererNode>();
        private readonly List<AbstractTextRendererNode> _progress = new List<AbstractTextRendererNode>();
        
        public QuestView(AbstractNode scene, IFramePulse framePulse)
        {
            _scene = scene;
            var girlScene = scene.FindById<ContainerNode>("girl");
            _girlAndWild.Add(girlScene);
            var wildScene = scene.FindById<ContainerNode>("wild");
            _girlAndWild.Add(wildScene);
            // Lamps are collected from the girl container first and then from the wild one, so
            // tier animations cover the lamps of both.
            _lamps.AddRange(girlScene.FindAllByPattern<AbstractNode>(LampName));
            _lamps.AddRange(wildScene.FindAllByPattern<AbstractNode>(LampName));
            
            _tierEffects.Add(girlScene.FindById<AbstractNode>(TierEffectName));
            _tierEffects.Add(wildScene.FindById<AbstractNode>(TierEffectName));
            
            _progressUpdateAnimations.Add(girlScene.FindById<AbstractNode>(CounterUpdateName));
            _progressUpdateAnimations.Add(wildScene.FindById<AbstractNode>(CounterUpdateName));
            
            _reelsNumbers.Add(girlScene.FindById<AbstractTextRendererNode>(ReelsName));
            _reelsNumbers.Add(wildScene.FindById<AbstractTextRendererNode>(ReelsName));
            
            _progress.Add(girlScene.FindById<AbstractTextRendererNode>(ProgressName));
            _progress.Add(wildScene.FindById<AbstractTextRendererNode>(ProgressName));

            _actionActivatorProvider = new Slot125ActionActivatorProvider(framePulse);
        }

        /// <summary>
        /// Plays the challenge animation and then the static animation for the quest type, and adds
        /// the dimmed animation at the end when isDimmed is set. QuestType.Girl selects the girl
        /// animations; any other type selects the wild ones.
        /// </summary>
        public void ActivateQuest(QuestType questType,bool isDimmed)
        {
            var actions = new List<AbstractIntervalAction>();
            
            actions.Add( _scene.GetAnimation(questType == QuestType.Girl ? "girl_challenge" : "wild_challenge"));
            actions.Add( _scene.GetAnimation(questType == QuestType.Girl ? "girl_static" : "wild_static"));
            if (isDimmed) actions.Add(questType == QuestType.Girl ? _scene.GetAnimation("girl_dimmed") : _scene.GetAnimation("wild_dimmed"));

            _actionActivatorProvider.StartAction(new SequenceInterval(actions), null);
        }

        public Task ActivateQuestAsync(QuestType type)
        {
            return _scene.Game.FramePulse.StartActionAsync(_scene.GetAnimation(type == QuestType.Girl ? "transition_to_girl" : "transition_to_wild"));
        }

        /// <summary>
        /// Sets lamp lampIndex to its static state on both containers, with no transition.
        /// </summary>
        public void ActivateLamp(int lampIndex)
        {
            _girlAndWild.ForEach(x =>
            {
                _actionActivatorProvider.StartAction(x.GetAnimation(string.Format(LampActivateTemplate, lampIndex)), null);
            });
        }

        public Task ActivateLampAsync(int lampIndex, params Action[] updateActions)
        {
            return ActivateLampAsync(lampIndex, LampChangeTemplate, updateActions);
        }
        
        public Task ActivateLampWithoutAnimationAsync(int lampIndex, params Action[] updateActions)
        {
            return ActivateLampAsync(lampIndex, LampChangeNoAnimationTemplate, updateActions);
        }

        /// <summary>
        /// Runs the lamp animation on both containers in parallel with a timed sequence. That
        /// sequence waits half of the lamp animation's duration, then raises QuestChanged, then
        /// runs the update actions. For an 800 ms lamp animation, the event and the updates fire at
        /// 400 ms.
        /// </summary>
        private Task ActivateLampAsync(int lampIndex, string stateTemplate, Action[] updateActions)
        {
            var lampChangeAction = new ParallelInterval(_girlAndWild.Select(x =>
                    x.GetAnimation(string.Format(stateTemplate, lampIndex))).ToList());
            
            var timedAction = new SequenceInterval(new DelayAction(lampChangeAction.DurationInMilliseconds / 2f),
                new FuncIntervalAction(() => QuestChanged?.Invoke(), true),
                new FuncIntervalAction(() => updateActions.ForEach(x => x.Invoke()), true));
            var lampAndUpdateAction = new ParallelInterval(lampChangeAction, timedAction);
            return _scene.Game.FramePulse.StartActionAsync(lampAndUpdateAction);
        }

        /// <summary>
        /// On Win, only the win animation for the quest type plays. On Lose, the lose animation and
        /// a lamp change with the "lose" template run together, and the update actions fire halfway
        /// through the lamp change.
        /// </summary>
        public Task EndTierAsync(int lampIndex, QuestType questType, TierWinType tierWinType, params Action[] updateActions)
        {
            if (tierWinType == TierWinType.Win)
            {
                return _scene.Game.FramePulse.StartActionAsync(_scene.GetAnimation(
                    questType == QuestType.Girl ? "girl_win" : "wild_win"));
            }
            
            return Task.WhenAll(
                _scene.Game.FramePulse.StartActionAsync(_scene.GetAnimation(
                    questType == QuestType.Girl ? "girl_lose" : "wild_lose")),
                ActivateLampAsync(lampIndex, LampLoseTemplate, updateActions));
        }

        /// <summary>
        /// Each lamp plays "tier_{index}". Each tier decor plays the same animation, or "hide" when
        /// dimmed. All of them run in one parallel action.
        /// </summary>
        private AbstractIntervalAction GetTierChangeAnimation(int index, bool isDimmed)
        {
            var lamps = _lamps.Select(x => x.GetAnimation(string.Format(TierActivateTemplate, index))).ToList();
            var tierEffects = _tierEffects.Select(x => x.GetAnimation(isDimmed ? "hide" : string.Format(TierActivateTemplate, index))).ToList();
            var list = lamps.Concat(tierEffects).ToList();
            var tierChange = new ParallelInterval(list);
            
            return tierChange;
        }

        public void ActivateTier(int index, bool isDimmed)
        {
            _actionActivatorProvider.StartAction(GetTierChangeAnimation(index, isDimmed), null);
        }
        
        public Task ActivateTierAsync(int index)
        {
            return _scene.Game.FramePulse.StartActionAsync(GetTierChangeAnimation(index, false));
        }

        /// <summary>
        /// Plays "show" on the counter animation of both containers.
        /// </summary>
        public void ShowProgressUpdate()
        {
            _progressUpdateAnimations.ForEach(x =>
            {
                _actionActivatorProvider.StartAction(x.GetAnimation("show"), null);
            });
        }

        /// <summary>
        /// Writes "current/total" to both progress texts; for example, 7 and 20 give "7/20".
        /// </summary>
        public void SetProgress(int current, int total)
        {
            _progress.ForEach(x =>
            {
                x.TextRenderer.Text = string.Format(ProgressTemplate, current, total);
            });
        }
        
        /// <summary>
        /// Writes the same reels text to both reel-number texts, as given.
        /// </summary>
        public void SetReels(string reels)
        {
            _reelsNumbers.ForEach(x =>
            {
                x.TextRenderer.Text = reels;
            });
        }
    }
}
