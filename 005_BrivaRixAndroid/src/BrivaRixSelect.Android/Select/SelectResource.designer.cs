using Android.Runtime;
using _Microsoft.Android.Resource.Designer;

namespace ZALVETIA.Android.Select
{
    public class Resource : ResourceConstant
    {
    }
}
