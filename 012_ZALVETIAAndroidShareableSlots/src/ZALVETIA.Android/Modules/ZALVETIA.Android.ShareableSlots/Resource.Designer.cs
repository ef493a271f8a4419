using _Microsoft.Android.Resource.Designer;

namespace ZALVETIA.Android.ShareableSlots
{
   public class Resource : _Microsoft.Android.Resource.Designer.Resource
   {
   }
}
