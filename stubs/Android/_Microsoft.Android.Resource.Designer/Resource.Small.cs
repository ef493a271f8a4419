// Part of the Android stand-in: the base of the Resource classes that the Android build generates
// (Resource.Designer.cs); there are no compiled Android resources here, so it holds no ids.
namespace _Microsoft.Android.Resource.Designer
{
    public partial class Resource
    {
    }
}
