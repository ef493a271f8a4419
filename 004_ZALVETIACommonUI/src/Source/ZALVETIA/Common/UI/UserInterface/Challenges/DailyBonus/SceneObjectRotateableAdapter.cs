/*
 * Adapts a scene node to IRotateable by reading and writing its TransformModel.Angle directly.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.DailyBonus
{
	public class SceneObjectRotateableAdapter : IRotateable
	{
		private readonly AbstractNode _sceneObject;

		public SceneObjectRotateableAdapter(AbstractNode sceneObject)
		{
			_sceneObject = sceneObject;
		}
		
		public float Angle
		{
			get => _sceneObject.TransformModel.Angle;
			set => _sceneObject.TransformModel.Angle = value;
		}
	}
}
