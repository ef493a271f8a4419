/*
 * One medal item in the swipe table. It resolves the MedalContainer and MedalHolder nodes and
 * exposes the container's position, its id and the control's bounding size for table layout. It
 * also carries the date and coin value copied in by PostInitialize, which MedalChallengeContainer
 * displays when the medal becomes central.
 */
using ZALVETIA.Common.Model.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Messages;
using ZALVETIA.Common.UserInterface.Factory;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Input;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Widgets;
using System;
using Monosyne.Utils;
using Slots.Common.Settings;
using Object = System.Object;

#pragma warning disable CS3013

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Medals
{
    [NotUniquePerMoment(2)]
    [SceneResource("ChallengeShowroom/ShowroomPopup/MedalContainer.object", AsyncStates.Optional)]
    public class MedalContainer : ScrollItemUiControl, IMedalContainer
    {
        protected ControlNode _medalContainer;
        protected ControlNode _medalHolder;

        public ContainerNode ImageHolder => _medalHolder;
        
        public Vector2D ItemContainerPosition => _medalContainer.TransformModel.Position;
        
        public string ItemContainerId => _medalContainer.Id;

        /// <summary>
        /// Built from this control's BoundingRect. MedalTableContainer uses the first medal's size,
        /// position and id for the whole table.
        /// </summary>
        public Size ItemSize => new Size(BoundingRect.Width, BoundingRect.Height);
        
        public DateTime Date { get; private set; }
        
        public double Coins { get; private set; }

        public MedalContainer(ContainerNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Until this runs, Date is default(DateTime) and Coins is 0.
        /// </summary>
        public void PostInitialize(MedalModel model)
        {
            Date = model.Date;
            Coins = model.Coins;
        }

        /// <summary>
        /// Has an empty body, so medal data arrives only through PostInitialize.
        /// </summary>
        public void SetData(Object model)
        {
        }

        /// <summary>
        /// MedalHolder is searched for inside MedalContainer, so MedalContainer is found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _medalContainer = _sceneObject.FindById<ControlNode>("MedalContainer");
            _medalHolder = _medalContainer.FindById<ControlNode>("MedalHolder");

            base.InitializeComponents();
        }
    }
}
