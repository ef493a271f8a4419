/*
 * Renders one row of a pet level benefits table: a benefit name and its amounts at three levels
 * chosen around the current level. CurrentLevel has to be set before Benefits, because the
 * Benefits setter reads the stored level to pick the columns and fills every text node at once.
 */
using System.Collections.Generic;
using System.Linq;
using ZALVETIA.Common.UI.Model.Pet;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
	[NotUniquePerMoment(11)]
	[SceneResource("PetCommon/LevelBenefits/item.object")]
	public class PetLevelBenefitsItemUiControl : LayoutElementUiControl
	{
		private int _currentLevel;
		protected ControlNode _itemElement;
		protected BitmapTextNode _benefitName;
		protected BitmapTextNode _columnValue1;
		protected BitmapTextNode _columnValue2;
		protected BitmapTextNode _columnValue3;

		public int CurrentLevel
		{
			set => _currentLevel = value;
		}

		public PetLevelBenefitsConfigItem Benefits
		{
			set
			{
				IList<int> levelsToRender;

				_benefitName.TextRenderer.Text = value.BenefitType;

				// Levels 2 or below show 2, 3, 4; level 10 shows 8, 9, 10; any other level n shows
				// n-1, n, n+1, so level 5 gives 4, 5, 6 and level 11 gives 10, 11, 12.
				if (_currentLevel <= 2)
				{
					levelsToRender = new List<int>
					{
						2, 
						3,
						4
					};
				}
				else if (_currentLevel == 10)
				{
					levelsToRender = new List<int>
					{
						8,
						9,
						10
					};
				}
				else
				{
					levelsToRender = new List<int>
					{
						_currentLevel - 1,
						_currentLevel,
						_currentLevel + 1
					};
				}

				// First throws if Benefits has no entry for a chosen level, so the config must
				// cover all three.
				_columnValue1.TextRenderer.Text = value.Benefits.First(b => b.Level == levelsToRender[0]).BenefitAmount;
				_columnValue2.TextRenderer.Text = value.Benefits.First(b => b.Level == levelsToRender[1]).BenefitAmount;
				_columnValue3.TextRenderer.Text = value.Benefits.First(b => b.Level == levelsToRender[2]).BenefitAmount;
			}
		}

		public PetLevelBenefitsItemUiControl(BoundsLayoutElementNode rootNode)
			: base(rootNode)
		{
		}

		protected override void InitializeComponents()
		{
			_itemElement = _sceneObject.FindById<ControlNode>("itemElement");
			_benefitName = _itemElement.FindById<BitmapTextNode>("benefitName");
			_columnValue1 = _itemElement.FindById<BitmapTextNode>("columnValue1");
			_columnValue2 = _itemElement.FindById<BitmapTextNode>("columnValue2");
			_columnValue3 = _itemElement.FindById<BitmapTextNode>("columnValue3");
			base.InitializeComponents();
		}
	}
}
