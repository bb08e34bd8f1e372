/*
 * Runs a live search over the book database as the user types and opens a tapped result. Each text
 * change queries with an alef-normalized copy of the query, then shows or hides the result list
 * and updates the count. Tapping a result pushes a page for that entry's id.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using garbeZo.database;


namespace garbeZo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Search : ContentPage
    {
        tafseer_db tafseer_DB;
        int type_search =1;
        /// <summary>
        /// Holds the last non-empty query as typed, before normalization, so the opened page gets
        /// the raw text.
        /// </summary>
        string text_search = "";

        public Search()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "الخلف");


        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            tafseer_DB = new tafseer_db("hajj_book.db");

            if ((txtSearch.Text != "") && (!String.IsNullOrEmpty(txtSearch.Text)))
            {
                text_search = txtSearch.Text;
                list_search.ItemsSource = tafseer_DB.GetSearchPage(replacealef(txtSearch.Text));
                list_search.SeparatorColor = Color.Black;
                text_search = txtSearch.Text;

            }
            // Clearing the box leaves the previous results bound, so the list stays visible with
            // its old count.
            if ((list_search.ItemsSource == null) || ((list_search.ItemsSource as System.Collections.ICollection).Count == 0))
            {
                list_search.IsVisible = false;
            }
            else
            {
                list_search.IsVisible = true;

                count_result.Text = "عدد نتائج البحث : " + (list_search.ItemsSource as System.Collections.ICollection).Count.ToString();
            }


        }

        /// <summary>
        /// Maps hamza and madda alef forms to bare alef and ta marbuta to ha, so "أحكام" and
        /// "احكام" match alike.
        /// </summary>
        string replacealef(String text)
        {
            text = text.Replace('إ', 'ا');
            text = text.Replace('أ', 'ا');
            text = text.Replace('آ', 'ا');
            text = text.Replace('ة', 'ه');
            return text;
        }

        private async void list_search_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Finds the tapped item in the bound list to read its id.
            int selected_index= (list_search.ItemsSource as List<pageText>).IndexOf(e.Item as pageText);
            int selected_id = (list_search.ItemsSource as List<pageText>)[selected_index].id;

            await Navigation.PushAsync(new Page(selected_id,text_search,"hajj_book.db"));
        }
    }
}
