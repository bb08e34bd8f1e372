using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using garbeZo.database;
using System.Runtime.CompilerServices;

namespace garbeZo;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Bookmarks : ContentPage
{
    tafseer_db tafseer_Db;

    public Bookmarks()
    {
        InitializeComponent();
        NavigationPage.SetBackButtonTitle(this, "الخلف");
        if (Device.OS == TargetPlatform.iOS)
        {
            NavigationPage.SetHasNavigationBar(this, false);
        }
        // Bookmarks are read once here, so this list stays unchanged until the page is recreated.
        tafseer_Db = new tafseer_db("hajj_book.db");
        listbookmarks.ItemsSource = tafseer_Db.GetBookmarks();
        listbookmarks.SeparatorColor = Color.Black;
    }

    async void listbookmarks_ItemSelected(System.Object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
    {
        // The selection is cleared so that tapping the same bookmark again raises a new event;
        // clearing it fires this handler once more with a null item, which opens nothing.
        bookmarks newpage = (bookmarks)e.SelectedItem;
        if (newpage == null)
        {
            return;
        }
        listbookmarks.SelectedItem = null;

        await Navigation.PushAsync(new Page(newpage._id, "", "hajj_book.db"));

    }
}
