/*
 * Finds the reel engine, icon enumerator and reel mapping used by the regular slot mode inside the
 * multi-engine setup, and passes on that engine's reel-accelerated events. Each of the three is
 * resolved on first access from the first engine index of the regular mode. The engine lookup also
 * subscribes to its ReelAccelerated event, so the event reaches subscribers here only after
 * ReelEngine has been read once. Dispose removes that subscription, but only if the engine was
 * ever resolved.
 */
using System;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.Components;
using ReelMapping = TelmeRia.Slot.MultiEngine.MultiEngineReelMapping;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat
{
   internal class Slot317HoldScatRegularEngineProvider : IDisposable
   {
       private readonly ISlotSwitcherModesEngineConfig _switchConfig;
       private readonly IMultiReelEngine _multiReelEngine;
       private readonly IMultiEngineIconEnumerators _multiEngineIconEnumerators;
       private readonly IMultiEngineReelMapping _multiEngineReelMapping;

       /// <summary>
       /// Lazy&lt;T&gt; built from a delegate runs its factory at most once, so the engine is
       /// subscribed to at most once.
       /// </summary>
       private readonly Lazy<TelmeRia.Core.IReelEngine> _reelEngine;
       private readonly Lazy<ReelsEngine.IIconEnumerator> _iconEnumerator;
       private readonly Lazy<ReelMapping> _reelMapping;

       public TelmeRia.Core.IReelEngine ReelEngine => _reelEngine.Value;
       public IIconEnumerator IconEnumerator => _iconEnumerator.Value;
       public ReelMapping ReelMapping => _reelMapping.Value;

       public Slot317HoldScatRegularEngineProvider(ISlotSwitcherModesEngineConfig switchConfig,
           IMultiReelEngine multiReelEngine, IMultiEngineIconEnumerators multiEngineIconEnumerators,
           IMultiEngineReelMapping multiEngineReelMapping)
       {
           _switchConfig = switchConfig;
           _multiReelEngine = multiReelEngine;
           _multiEngineIconEnumerators = multiEngineIconEnumerators;
           _multiEngineReelMapping = multiEngineReelMapping;

           _reelEngine = new Lazy<TelmeRia.Core.IReelEngine>(GetReelEngineAndSubscribe);
           _iconEnumerator = new Lazy<IIconEnumerator>(GetIconEnumerator);
           _reelMapping = new Lazy<ReelMapping>(GetReelMapping);
       }

       /// <summary>
       /// Raised with the reel index each time the regular engine reports that a reel has
       /// accelerated.
       /// </summary>
       public event Action<int> ReelAccelerated;

       private TelmeRia.Core.IReelEngine GetReelEngineAndSubscribe()
       {
           var regularSlotModeIndex = _switchConfig.RegularSlotMode;
           // First() throws InvalidOperationException if the regular mode has no engines.
           var engine = _multiReelEngine.ReelEngines.GetItemsByIndex(_switchConfig.GetModeEngineIndexes(regularSlotModeIndex))
               .ToList()
               .First();

           // Subscribing inside the lazy factory ties the subscription to first access rather than
           // to construction.
           engine.ReelAccelerated += OnReelAccelerated;

           return engine;
       }

       private IIconEnumerator GetIconEnumerator()
       {
           var regularSlotModeIndex = _switchConfig.RegularSlotMode;
           // Takes the first engine index of the regular mode, the same index list the engine
           // lookup uses.
           var engineIndex = _switchConfig.GetModeEngineIndexes(regularSlotModeIndex).First();
           var iconEnumerator = _multiEngineIconEnumerators.IconEnumerators[engineIndex];
           
           return iconEnumerator;
       }

       private ReelMapping GetReelMapping()
       {
           var regularSlotModeIndex = _switchConfig.RegularSlotMode;
           var engineIndex = _switchConfig.GetModeEngineIndexes(regularSlotModeIndex).First();
           var mapping = _multiEngineReelMapping.ReelMappings[engineIndex];
           return mapping;
       }

       private void OnReelAccelerated(int reelIndex)
       {
           // With no subscribers the event is null, and the call does nothing.
           ReelAccelerated?.Invoke(reelIndex);
       }

       public void Dispose()
       {
           // Checking IsValueCreated avoids resolving the engine, and subscribing to it, only to
           // unsubscribe during disposal.
           if (_reelEngine.IsValueCreated)
           {
               _reelEngine.Value.ReelAccelerated -= OnReelAccelerated;
           }
       }
   }
}
