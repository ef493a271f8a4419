/*
 * Builds a horizontal medal swipe table from a prebuilt list of medal controls and owns those
 * controls. InitializeData must run first. It creates rewind-one and rewind-all navigation
 * behaviours sized to the medal count and combines them. It binds each table index to the medal at
 * that column and builds the table in landscape using the first medal's geometry. Central-item
 * changes from the table are raised again as CentralMedalChanged with the medal object. Dispose
 * releases the table, the binding, the behaviours and every medal.
 */
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.Components;
using Monosyne.MVC;
using Monosyne.Quality;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Widgets;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;
using Monosyne.Ext;
using Monosyne.Fsm;
using Object = System.Object;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Medals
{
    #pragma warning disable CS3013
    
    public class MedalTableContainer : IMedalTableContainer
    {
        private readonly Slots.Common.SlotsGame _game;
        /// <summary>
        /// Owned by this container: Dispose disposes each medal.
        /// </summary>
        private readonly IReadOnlyList<IMedalContainer> _medals;

        private RewindOneNavigationBehavior _rewindOneButtons;
        private RewindAllNavigationBehavior _rewindAllButtons;
        private ScrollControlsBehaviorAggregator _navigationBehavior;
        private DataViewByIndexBinding _medalBinding;
        private MedalSwipeTable _medalTable;
        
        /// <summary>
        /// Reads _medalTable, so it throws NullReferenceException before InitializeData has run.
        /// </summary>
        public AbstractNode Root => _medalTable.SceneView;

        public MedalTableContainer(Slots.Common.SlotsGame game, IReadOnlyList<IMedalContainer> medals)
        {
            _game = game;
            _medals = medals;
        }

        /// <summary>
        /// An empty medal list makes First throw InvalidOperationException, so at least one medal
        /// is required.
        /// </summary>
        public void InitializeData(INavigationAndLoadingControl rewardNavigationExecutor)
        {
            _rewindOneButtons = new RewindOneNavigationBehavior(rewardNavigationExecutor, _medals.Count);
            _rewindAllButtons = new RewindAllNavigationBehavior(rewardNavigationExecutor, _medals.Count);
            _navigationBehavior = new ScrollControlsBehaviorAggregator(_rewindOneButtons, _rewindAllButtons);

            _medalBinding = new DataViewByIndexBinding();
            _medalBinding.Bind<object, IMedalContainer>();
            // The factory uses only index.Column, which must lie between 0 and Count - 1.
            _medalBinding.RegisterViewFactory<IMedalContainer>(index => _medals[index.Column]);

            IMedalContainer firstMedal = _medals.First();
            // Every item takes its size, position and id from the first medal.
            // isPortraitOrientation false selects the X-axis layout in MedalSwipeTableView.
            _medalTable = new MedalSwipeTable(_game, _medalBinding, _navigationBehavior,
                                              new Size(firstMedal.ItemSize.Width, firstMedal.ItemSize.Height),
                                              firstMedal.ItemContainerPosition, firstMedal.ItemContainerId,
                                              _medals.Count, isPortraitOrientation: false);
            
            _medalTable.Initialize();
            // The handler is attached after Initialize, so any central change raised during
            // Initialize is not forwarded.
            _medalTable.CentralItemChanged += (medalIndex) =>
            {
                CentralMedalChanged?.Invoke(_medals[medalIndex]);
            };
        }
        
        public void RewindToLastMedal()
        {
            // Selects the last medal, for example index 4 when there are 5 medals.
            _medalTable.CurrentIndex = _medals.Count - 1;
        }

        /// <summary>
        /// The null-conditionals let Dispose run without InitializeData, but the medals are
        /// disposed in every case, after the table, the binding and the behaviours.
        /// </summary>
        public void Dispose()
        {
            _medalTable?.Dispose();
            _medalBinding?.Dispose();

            _navigationBehavior?.Dispose();
            _rewindAllButtons?.Dispose();
            _rewindOneButtons?.Dispose();

            _medals.ForEach(medal => medal.Dispose());
        }

        public event Action<IMedalContainer> CentralMedalChanged;
    }
}
