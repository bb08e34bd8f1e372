/*
 * Shows a list of titles read from the named database for one level, and opens a detail Page for
 * the tapped title. The constructor sets the header by level, picks text and background colors
 * from the night preference, binds each TextCell to the item's tit property, and loads
 * GetMainTitle(lvl) as the list source; the tap handler then reads the id from that same list.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using garbeZo.database;

namespace garbeZo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Versus : ContentPage
    {
        IEnumerable<soralist> lst;
        tafseer_db sora_list;
        int index;
        string db_Name;
        int lvl;
            DataTemplate template;

        tafseer_db tafseer_Db;
        public Versus(string db_name, int lvl, int pos_tit)
        {
            InitializeComponent();
            db_Name = db_name;
            this.lvl = lvl;
            NavigationPage.SetBackButtonTitle(this, "الخلف");
            if (Device.OS == TargetPlatform.Android)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
            // Reset just before the check below, so the light branch runs: black text on a white
            // page.
            Preferences.Set("night", false);

            template = new DataTemplate(typeof(TextCell));
            // A level other than 0, 1 or 2 leaves the header text unchanged.
            if (lvl == 0)
            {
                header.Text = "فهرس الكتاب";
            }
            if (lvl == 1)
            {
                header.Text = "مناسك الحج";
            }
            if (lvl == 2)
            {
                header.Text = "أدعية الحج";
            }

            if (!Preferences.Get("night", false))
            {
                template.SetValue(TextCell.TextColorProperty, Color.Black);
                page_versus.BackgroundColor = Color.White;
            }
            else
            {
                template.SetValue(TextCell.TextColorProperty, Color.White);
                page_versus.BackgroundColor = Color.Black;
            }
            template.SetBinding(TextCell.TextProperty, "tit");
            tafseer_Db = new tafseer_db(db_Name);
            itemlist.ItemTemplate = template;
            itemlist.ItemsSource = tafseer_Db.GetMainTitle(lvl);
        }

        protected async void itemlist_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Finds the tapped item's position in the source list, then reads its id back from
            // that position.
            int s = (itemlist.ItemsSource as List<title>).IndexOf(e.Item as title);
            await Navigation.PushAsync(new Page((itemlist.ItemsSource as List<title>)[s].id, "", db_Name));
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
        }

    }
}
