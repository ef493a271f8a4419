/*
 * Hosts one FaceLiftGroupUiControl inside the "TallIconGroup" node of a lobby group scene.
 * InitializeComponents must resolve that node before the Group setter runs, because the setter
 * clears the node and then adds the new control. SetData stores the model, which GroupId reads,
 * and passes the model's inner group to the hosted control. Group must therefore be assigned
 * before SetData is called.
 */
using Monosyne.MVC;
using System;
using Monosyne.Core;
using Monosyne.Scene.V3;
using TelmeRia;
using Monosyne.Scene.V3.Animations;
using Slots.Common.Scene.Resources;
using Slots.Common.Models;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels;

namespace ZALVETIA.Common.UI.UserInterface.Panels.Mca
{ 
	[SceneResource("Lobby/Main/sceneGroup.object"), NotUniquePerMoment(10)]
	public class FaceLiftGroupHolder : LobbyUiControl,
		IDataView<FaceLiftInlineGroupModel>, IScrollItem, IDisposable
	{
		private FaceLiftGroupUiControl _group;
		private FaceLiftInlineGroupModel _model;

		protected ControlNode _tallIconGroup;

		public override AbstractNode Container => _sceneObject;
		/// <summary>
		/// Reads the stored model, so it is only meaningful after SetData.
		/// </summary>
		public int GroupId => _model.GroupId;

		public FaceLiftGroupHolder(ContainerNode root) : base(root)
		{
		}

		public FaceLiftGroupUiControl Group
		{
			get => _group;
			set
			{
				_group = value;
				// Clearing before adding means the node holds only the newly assigned group.
				_tallIconGroup.RemoveAllChildren();
				_tallIconGroup.AddChild(_group);
			}
		}

		public void SetData(FaceLiftInlineGroupModel model)
        {
	        _model = model;
	        // Uses whichever control Group currently holds.
	        Group.SetData(model.Group);
        }

        protected override void InitializeComponents()
        {
            _tallIconGroup = _sceneObject.FindById<ControlNode>("TallIconGroup");
            base.InitializeComponents();
        }
    }
}
