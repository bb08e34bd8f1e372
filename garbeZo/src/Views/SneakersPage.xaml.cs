using System;

using Xamarin.Forms;
using Xamarin.Essentials;

namespace garbeZo.Views
{
    public partial class SneakersPage : ContentPage
    {
        public SneakersPage()
        {
            // InitializeComponent must run before the platform branch, because last_page,
            // bookmarks, search and versus are the controls it creates from the XAML; touching
            // them earlier would throw a null reference.
            InitializeComponent();
            // hide the navigation bar on Android, recolor the header buttons elsewhere
            if (Device.OS == TargetPlatform.Android)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
            else
            {
                last_page.TextColor = Color.AliceBlue;
                bookmarks.TextColor = Color.AliceBlue;
                search.TextColor = Color.AliceBlue;
                versus.TextColor = Color.AliceBlue;
            }

            // just back button text is arabic
            NavigationPage.SetBackButtonTitle(this, "الخلف");
        }
        // search button
        async void OnImageNameTapped_Search(object sender, EventArgs e)
        {
            // Each tap pushes a new Search instance onto the navigation stack, so repeated taps
            // stack separate copies rather than reusing one.
            await Navigation.PushAsync(new Search());
        }
        // general index button
        async void OnImageNameTapped_Versus(object sender, EventArgs e)
        {
            // Every Versus button opens the same database file and differs only in the second
            // argument: 0 here, 1 for manasek and 2 for adiah.
            await Navigation.PushAsync(new Versus("hajj_book.db" , 0 , 0));
        }
        async void OnImageNameTapped_About_book(object sender, EventArgs e)
        {
			// About_book is shared by two buttons; this handler passes false and the about-app
			// handler passes true.
			await Navigation.PushAsync(new About_book(false));
		}
        
        async void OnImageNameTapped_about_app(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new About_book(true));
        }    
        async void OnImageNameTapped_Bookmarks(object sender, EventArgs e)
        {
			await Navigation.PushAsync(new Bookmarks());
		}
        async void OnImageNameTapped_last_page(object sender, EventArgs e)
        {
            // Preferences.Get returns the integer saved under "last_page", or 4 when nothing has
            // been stored yet, as on first launch.
            await Navigation.PushAsync(new Page(Preferences.Get("last_page", 4), "" , "hajj_book.db"));
        }
        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Does the same as the search button handler, so two different taps lead to the same
            // kind of page.
            await Navigation.PushAsync(new Search());
        }

        void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            
        }

        private async void adiah_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Versus("hajj_book.db" , 2, 0));
        }

        private async void manasek_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Versus("hajj_book.db" , 1, 0));
        }

        private async void mulhak_Clicked(object sender, EventArgs e)
        {
            // Uses the fixed number 22 instead of a stored value, with the same empty string and
            // database file as the last-page handler.
            await Navigation.PushAsync(new Page(22, "" , "hajj_book.db"));
        }
    }
}
