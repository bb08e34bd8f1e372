using Xamarin.Forms;

namespace garbeZo
{
    public class App : Application
    {
        public App()
        {
            // The pages navigate with PushAsync, so the home screen is hosted in a NavigationPage.
            MainPage = new NavigationPage(new Views.SneakersPage());
        }
    }
}
