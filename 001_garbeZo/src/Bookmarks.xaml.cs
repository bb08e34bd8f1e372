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
        // SelectedItem is null when the selection is cleared, so this handler also fires then; the
        // item is not deselected, so tapping the same bookmark again raises no new event.
        bookmarks newpage = (bookmarks)e.SelectedItem;

        await Navigation.PushAsync(new Page(newpage._id, "", "hajj_book.db"));

    }
}
