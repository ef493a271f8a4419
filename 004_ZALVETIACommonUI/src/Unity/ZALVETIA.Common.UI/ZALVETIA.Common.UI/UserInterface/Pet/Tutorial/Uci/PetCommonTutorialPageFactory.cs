/*
 * Builds tutorial pages on demand through the UI control factory. When a page is a
 * PetCommonTutorialPage, it also hands that page the feature end date and the asset stored for its
 * index, using values set beforehand through EndFeatureDateTs and SetPagesAssets.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Pet.Tutorial;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Slots.Common.Screen;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Tutorial
{
  public class PetCommonTutorialPageFactory : IPetTutorialPageFactory, ITutorialPageFactoryAsync
  {
    private readonly IUiControlFactory _uiControlFactory;
    private IList<AbstractNode> _pageAssets;

    public long EndFeatureDateTs { get; set; }

    public PetCommonTutorialPageFactory(IUiControlFactory uiControlFactory)
    {
      _uiControlFactory = uiControlFactory;
    }

    public void SetPagesAssets(IList<AbstractNode> pagesAssets)
    {
      _pageAssets = pagesAssets;
    }

    public async Task<T> GetPageAsync<T>(int index) where T : UiControl
    {
      var page = await _uiControlFactory.CreateAndInitializeAsync<T>();
      if (page is PetCommonTutorialPage tutorialPage)
      {
        // Only the first page gets the end date, and only when a positive timestamp was set; zero
        // or less leaves it unset.
        if (index == 0 && EndFeatureDateTs > 0)
        {
          tutorialPage.SetFeatureEndDate(EndFeatureDateTs);
        }

        // With three assets, index 2 gets the third one; with two assets, or with a null or empty
        // list, no asset is set on that page.
        if (!_pageAssets.IsNullOrEmpty() && _pageAssets.Count > index)
        {
          tutorialPage.SetPageAsset(_pageAssets[index]);
        }
      }

      return page;
    }
  }
}
