/*
 * Main menu page whose button handlers run on taps; the bookmarks handler pushes a Bookmarks page
 * onto the navigation stack.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Essentials;
namespace garbeZo
{
	[DesignTimeVisible(false)]
	public partial class MainPage : ContentPage
	{
		public MainPage()
		{
			InitializeComponent();
		}

	



		async void last_page_Clicked(System.Object sender, System.EventArgs e)
		{
			// Reads the saved "last_page" number, or 1 when none is stored.
			Preferences.Get("last_page", 1);
		}

		async void setting_Clicked(System.Object sender, System.EventArgs e)
		{
		}

		async void versus_Clicked(System.Object sender, System.EventArgs e)
		{
		}

		async void bookmarks_Clicked(System.Object sender, System.EventArgs e)
		{
			// Pushing requires this page to be hosted inside a NavigationPage.
			await Navigation.PushAsync(new Bookmarks());
		}
	}
}
