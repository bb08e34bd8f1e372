using garbeZo.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(BaseUrl_Android))]
namespace garbeZo.Droid
{
    // The app's assets, where the web view's url('fonts/naskh.ttf') resolves.
    public class BaseUrl_Android : IBaseUrl
    {
        public string Get()
        {
            return "file:///android_asset/";
        }
    }
}
