/*
 * Code-behind that builds the compiled XAML sneaker detail page and binds it to a
 * SneakersViewModel.
 */
using garbeZo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace garbeZo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SneakerDetailPage : ContentPage
    {
        public SneakerDetailPage()
        {
            InitializeComponent();
            // Each page instance creates its own new view model object.
            BindingContext = new SneakersViewModel();
        }
    }
}
