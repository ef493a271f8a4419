/*
 * Owns the sticky watermark objects on the reels and the progress indicator in the scene. Loaded
 * watermarks are set to "landing" and collected in a list. GetUpgradeProgressAction later builds a
 * sequence that flies them to the indicator, refreshes its count, removes them and activates the
 * indicator. Dispose empties the list the same way. Scene nodes are looked up lazily on first use,
 * so the slot and sound scenes must be loaded before any method touches them. Displayed progress
 * is capped at the configured total limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot270.Configs;
using TelmeRia.Slot.Slot.Slot292.Watermark;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot270.StickyWatermarks
{
    public class Slot270StickyWatermarkController : IStickyWatermarkController, IDisposable
    {
        /// <summary>
        /// Watermarks currently shown; LoadWatermarkObjectsAsync adds to it and only Dispose
        /// empties it.
        /// </summary>
        private readonly List<Slot270StickyWatermarkUiControl> _watermarkNodeList = new List<Slot270StickyWatermarkUiControl>();
        private readonly Lazy<AbstractNode> _progressIndicator;
        private readonly Lazy<AbstractNode> _soundObject;
        private readonly Lazy<AbstractTextRendererNode> _progressIndicatorAmountText;
        private readonly ISlot270StickyWatermarkLoader _watermarkLoader;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IWatermarkIconsConfig _watermarkIconsConfig;
        private readonly IFlyActionProvider _flyActionProvider;

        public Slot270StickyWatermarkController(ISlot270StickyWatermarkLoader watermarkLoader, ISlotSceneProvider slotSceneProvider, 
            IResponseProvider<SpinResponse> responseProvider, IWatermarkIconsConfig watermarkIconsConfig, 
            IFlyActionProvider flyActionProvider)
        {
            _watermarkLoader = watermarkLoader;
            _slotSceneProvider = slotSceneProvider;
            _responseProvider = responseProvider;
            _watermarkIconsConfig = watermarkIconsConfig;
            _flyActionProvider = flyActionProvider;
            _progressIndicator = new Lazy<AbstractNode>(GetProgressIndicatorObject);
            _progressIndicatorAmountText = new Lazy<AbstractTextRendererNode>(GetProgressIndicatorAmountText);
            _soundObject = new Lazy<AbstractNode>(() => slotSceneProvider.SoundScene.FindById<AbstractNode>("sticky_icons_sounds"));
        }
        
        private AbstractNode GetProgressIndicatorObject()
        {
            return _slotSceneProvider.SlotScene.FindById<AbstractNode>("WatermarkIndicatorComponent");
        }
        
        private AbstractTextRendererNode GetProgressIndicatorAmountText()
        {
            // Resolving this also resolves the indicator node, because the text is searched for
            // inside it.
            return _progressIndicator.Value.FindById<AbstractTextRendererNode>("value");
        }
        
        public async Task LoadWatermarkObjectsAsync(IList<DynamicIcon> iconsToStick)
        {
            var watermarks = await _watermarkLoader.LoadStickyObjectsAsync<Slot270StickyWatermarkUiControl>(iconsToStick);
            
            // State and sound are handled for the whole batch, so one landing sound is posted per
            // call, not one per watermark.
            watermarks.ForEach((w) => w.SetState("landing"));
            _watermarkNodeList.AddRange(watermarks);
            _soundObject.Value.PostStateMachineEvent("landing");
        }
        
        public AbstractIntervalAction GetUpgradeProgressAction()
        {
            // Read before the empty check. The first ADDITIONAL_ITEMS value, or 0 when there is
            // none, becomes the displayed count.
            var currentProgress = _responseProvider.Current.GetFeatureValues<int>("ADDITIONAL_ITEMS").FirstOrDefault();
            if (_watermarkNodeList.Count == 0)
            {
                // Returns a zero-duration action, so the indicator is neither updated nor
                // activated when no watermarks are on screen.
                return new EmptyIntervalAction(0f);
            }
            var progressActivateAction = new FuncIntervalAction(() =>
            {
                _progressIndicator.Value.PostStateMachineEvent("active");
            }, true);
            
            // Order matters: the count changes only after the flight ends. Dispose then removes
            // the flown nodes and clears the list before the indicator is set active, so the next
            // round starts with an empty list.
            return new SequenceInterval(GetFlyAction(), GetUpdateIndicatorProgressAction(currentProgress), new FuncIntervalAction(Dispose, true), progressActivateAction);
        }

        private AbstractIntervalAction GetUpdateIndicatorProgressAction(int currentProgress)
        {
            // The count is set instantly at the start, alongside the indicator's "win" animation.
            return new ParallelInterval(new List<AbstractIntervalAction>
            {
                new EmptyIntervalAction(0),
                new FuncIntervalAction(()=> SetCurrentProgress(currentProgress), true),
                _progressIndicator.Value.GetAnimation("win")
            });
        }
        
        public Task UpdateIndicatorProgressAsync(int currentProgress, CancellationToken token)
        {
            SetCurrentProgress(currentProgress);
            // Unlike the interval version, this awaits the "win" state machine event and can be
            // cancelled through the token.
            return _progressIndicator.Value.PostStateMachineEventAsync("win", token);
        }
        
        public void SetCurrentProgress(int progress)
        {
            var correctProgress = GetCorrectProgress(progress);
            _progressIndicatorAmountText.Value.TextRenderer.Text = correctProgress.ToString();
        }
        
        private AbstractIntervalAction GetFlyAction()
        {
            return _flyActionProvider.GetFlyAction(_watermarkNodeList);
        }
        
        public void SetFeatureState(bool isEnabled)
        {
            var featureState = isEnabled ? "active" : "inactive";
            _progressIndicator.Value.PostStateMachineEvent(featureState);
        }
        
        private int GetCorrectProgress(int progress)
        {
            // Clamps to the configured limit: with a limit of 10, progress 14 shows as 10 and 7
            // stays 7.
            var limit = _watermarkIconsConfig.TotalWatermarkFeatureLimit;
            if (progress <= limit)
            {
                return progress;
            }
            return limit;
        }
        
        public void Dispose()
        {
            // Called both from the upgrade sequence and through IDisposable; a second call finds
            // an empty list and does nothing.
            _watermarkNodeList.ForEach(i => i.RemoveFromParentAndDispose());
            _watermarkNodeList.Clear();
        }
    }
}
