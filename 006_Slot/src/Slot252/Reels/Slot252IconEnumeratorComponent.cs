/*
 * Supplies random icon functions per engine to the multi engine. The icon pool for an engine comes
 * from the first data provider entry whose key contains that engine's index.
 */
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot252.DataProviders.Engine;
using Monosyne.Ext.Utils;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot252.IconEnumerator
{
    internal class Slot252IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly ISlot252EngineDataProvider _dataProvider;
        
        public Slot252IconEnumeratorComponent(ISlot252EngineDataProvider dataProvider)
        {
            _dataProvider = dataProvider;      
        }

        /// <summary>
        /// The mapping is found once per call and captured. The returned function ignores its
        /// argument and draws a random icon from that pool each time. First throws if no key
        /// contains the index.
        /// </summary>
        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            var mapping = _dataProvider.RandomIconsByEngine.First(x => x.Key.Contains(index));

            return i => mapping.Value.RandomElement();
        }
    }
}
