/*
 * Shows one page of text from a tafseer_db database. Raw page text goes through textofpage, which
 * turns its marker characters into HTML. On Android the HTML is shown in a WebView through
 * prepareHtmlWebview, and on other platforms in an HTML label. The constructor loads the page by
 * id, reads the font, screen-on and night preferences, and renders. The next, back and swipe
 * handlers reload the page and render it again the same way. The list field holds the current row
 * and is read at index 0 by the navigation, bookmark, share and font handlers. Preferences keep
 * font_size, font_type, tashkeel, night and screen_on between visits, and OnDisappearing stores
 * last_page.
 */
using HajjBookApp;
using Plugin.Share;
using Plugin.Share.Abstractions;
using System.Collections.Generic;
using garbeZo.database;
using garbeZo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace garbeZo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page : ContentPage
    {
        tafseer_db tafseer;
        string text_page;
        SneakersViewModel sura;
        int id;
        int font_size;
        int font_type;
        string txt_search;
        string _dbname;
        /// <summary>
        /// Holds the rows returned by GetPageText or GetNextPageText; only element 0 is read, so an
        /// empty result throws wherever list[0] is used.
        /// </summary>
        List<pageText> list = new List<pageText>();
        public Page(int id, string txt_search, string db_name)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "الخلف");
            tafseer = new tafseer_db(db_name);
            this._dbname = db_name;
            this.id = id;
            this.txt_search = txt_search;
            // Android hides the navigation bar and shows the WebView layout; every other platform
            // shows the f_page_text label instead.
            if (Device.OS == TargetPlatform.Android)
            {
                NavigationPage.SetHasNavigationBar(this, false);
                ly_webview.IsVisible = true;
                f_page_text.IsVisible = false;
            }
            else
            {
                ly_webview.IsVisible = false;
                f_page_text.IsVisible = true;
            }



            // nass is the raw, unformatted page text and page is the number shown in page_no; id
            // is the row key passed to the database.
            list = tafseer.GetPageText(id);
            text_page = list[0].nass;

            page_no.Text = "صفحة  " + Replace_no_ar(list[0].page.ToString());
            header.Text = "كتاب الحج والعمرة";
            // With nothing stored, the font size defaults to 23 and the font type to 1.
            font_size = Preferences.Get("font_size", 23);
            font_type = Preferences.Get("font_type", 1);

            // From here text_page holds formatted HTML, and the same string feeds both the label
            // and the WebView.
            text_page = textofpage(text_page);
            pagetxt.TextType = TextType.Html;
            pagetxt.Text = text_page;
            if (Preferences.Get("screen_on", false) == true)
            {
                DeviceDisplay.KeepScreenOn = true;
            }
            else
            {
                DeviceDisplay.KeepScreenOn = false;
            }
            night_mode();
            pagetxt.FontSize = font_size;
            // BaseUrl comes from the platform IBaseUrl service so that the relative url
            // 'fonts/naskh.ttf' in prepareHtmlWebview can be resolved.
            source = new HtmlWebViewSource();
            source.BaseUrl = DependencyService.Get<IBaseUrl>().Get();
            source.Html = prepareHtmlWebview(text_page, font_size);
            webview.Source = source;
        }

        private void next_Clicked(object sender, System.EventArgs e)
        {
            // Clears the label before the new page is assigned.
            pagetxt.Text = "";
            // Upper bound: if the current _id is at or past the number of rows from GetCountPage,
            // the same page is reloaded; otherwise _id is incremented in place. With 300 rows, _id
            // 12 becomes 13, and _id 300 stays 300.
            id = list[0]._id >= tafseer.GetCountPage().Count ? tafseer.GetCountPage().Count : ++list[0]._id;
            // The incremented list[0]._id, not the id field, selects the row to load.
            list = tafseer.GetNextPageText(list[0]._id);
            text_page = list[0].nass;
            page_no.Text = "صفحة  " + Replace_no_ar(list[0].page.ToString());
            text_page = textofpage(text_page);
            source.Html = prepareHtmlWebview(text_page, font_size);
            webview.Source = source;
            pagetxt.TextType = TextType.Html;
            pagetxt.Text = text_page;
            header.Text = "كتاب الحج والعمرة";
        }

        private void back_Clicked(object sender, System.EventArgs e)
        {
            pagetxt.Text = "";
            // Lower bound: _id 5 becomes 4, and _id 1 stays 1, so the first page is reloaded.
            id = list[0]._id <= 1 ? 1 : --list[0]._id;
            // Back also loads through GetNextPageText, using the decremented id.
            list = tafseer.GetNextPageText(list[0]._id);
            text_page = list[0].nass;
            page_no.Text = "صفحة  " + Replace_no_ar(list[0].page.ToString());
            text_page = textofpage(text_page);
            source.Html = prepareHtmlWebview(text_page, font_size);
            webview.Source = source;
            pagetxt.TextType = TextType.Html;
            pagetxt.Text = text_page;
            header.Text = "كتاب الحج والعمرة";
        }

        private async void search_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new Search());
        }

        private async void Title_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new Versus(_dbname, 0, 0));
        }

        private void add_bookmark_Clicked(object sender, System.EventArgs e)
        {
            bookmarks book = new bookmarks();
            // The bookmark is keyed by the row's id, and its text is the label's HTML reduced to
            // plain text by StripHTML.
            book._id = list[0].id;
            book.text = StripHTML(pagetxt.Text);
            tafseer.SaveItem(book);
        }

        /// <summary>
        /// Replaces each ASCII digit with its Arabic-Indic form, one digit at a time; no
        /// replacement adds an ASCII digit, so the order of the steps does not matter. For example,
        /// "125" becomes "١٢٥".
        /// </summary>
        public string Replace_no_ar(string text)
        {
            text = text.Replace("0", "٠");
            text = text.Replace("1", "١");
            text = text.Replace("2", "٢");
            text = text.Replace("3", "٣");
            text = text.Replace("4", "٤");
            text = text.Replace("5", "٥");
            text = text.Replace("6", "٦");
            text = text.Replace("7", "٧");
            text = text.Replace("8", "٨");
            text = text.Replace("9", "٩");
            return text;
        }

        /// <summary>
        /// Converts the raw markers into HTML. Text inside angle brackets turns green and text
        /// between a pair of ¢ turns brown. Single symbol characters turn blue. After that come
        /// line breaks, the footnote separator, the search highlight, bracketed lines, numbered
        /// notes and, optionally, coloured diacritics.
        /// </summary>
        public string textofpage(string text)
        {
            // Digits become Arabic-Indic before any markup is added, so the hex colour codes below
            // keep their digits.
            text = Replace_no_ar(text);
            if (Device.OS == TargetPlatform.Windows)
            {
                // Windows uses hex colours; other platforms use named colours, and their symbol
                // class also includes ^.
                text = System.Text.RegularExpressions.Regex.Replace(text, @"<+(.*?)>", "<font color='#008000'>$1</font>");
                text = System.Text.RegularExpressions.Regex.Replace(text, @"¢+(.*?)¢", "<font color='#6f4e37'>$1</font>");
                text = System.Text.RegularExpressions.Regex.Replace(text, @"([÷|$|¤|@|&|¥|®])", "<font color='#0b4e95'>$1</font>");
            }
            else
            {
                // In both branches the angle-bracket pass runs before the symbol pass, so the
                // <font> tags inserted for symbols are not matched again by <+(.*?)>.
                text = System.Text.RegularExpressions.Regex.Replace(text, @"<+(.*?)>", "<font color='darkgreen'>$1</font>");
                text = System.Text.RegularExpressions.Regex.Replace(text, @"¢+(.*?)¢", "<font color='brown'>$1</font>");
                text = System.Text.RegularExpressions.Regex.Replace(text, @"([÷|$|¤|@|&|¥|®|^])", "<font color='RoyalBlue'>$1</font>");
            }

            // Must run before the bracketed-line pass, which looks for <br> on both sides.
            text = text.Replace("\r", "<br>");
            // Everything from a run of ten underscores to the end of the text (greedy [\s\S]*) is
            // wrapped in small, and the underscores are replaced by the separator line in the
            // replacement string.
            text = System.Text.RegularExpressions.Regex.Replace(text, @"__________([\s\S]*)", "<font><small>ـــــــــــــــــــــ$1</small>");
            // Each exact occurrence of the search term is wrapped in red underlined markup; a null
            // or empty term leaves the text unchanged.
            text = txt_search != null && txt_search != "" ? text.Replace(txt_search, "<font color='red'><u>" + txt_search + "</u></font>") : text;
            // A bracketed phrase that stands alone between two line breaks is coloured Firebrick.
            text = System.Text.RegularExpressions.Regex.Replace(text, @"(<br>\[.*?\]<br>)", "<br><font color='Firebrick'>$1</font></br>");
            // In .NET, \d also matches Arabic-Indic digits, so notes such as (¬١٢) still match
            // after the digit conversion and become a small superscript number in red with green
            // parentheses.
            text = System.Text.RegularExpressions.Regex.Replace(text, @"\(¬(\d+)\)", "<small><sup><font color='#008000' >(</font><font color='red' >$1</font><font color='#008000' >)</font></sup></small>");
            text = System.Text.RegularExpressions.Regex.Replace(text, @"\(¬(\d+)\)", "<font color='#008000'>(</font><font color='red' >$1</font><font color='#008000' >)</font>");

            // Only outside Android: the tashkeel preference sets the full_screen icon and, when
            // on, wraps each Arabic diacritic mark in brown.
            if (Device.OS != TargetPlatform.Android)
            {
                if (Preferences.Get("tashkeel", false) == false)
                {
                    full_screen.Source = "ic_tashkeel_off.png";
                }
                else
                {
                    full_screen.Source = "ic_tashkeel_on.png";
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"([َ|ّ|ُ|ٌ|ٍ|ِ|ْ])", "<font color=\"brown\">$1</font>");
                }
            }

            return text;
        }

        /// <summary>
        /// Expands each symbol character into its full phrase. It is used only for shared text,
        /// while the displayed page keeps the symbols coloured.
        /// </summary>
        private string replace_symbols(string symbol)
        {
            symbol = symbol.Replace("÷", "صلى الله عليه وآله وسلم");
            symbol = symbol.Replace("$", "عليهم السلام");
            symbol = symbol.Replace("¤", "رضوان الله عليهم");
            symbol = symbol.Replace("@", "رضي الله عنه");
            symbol = symbol.Replace("#", "عليه السلام");
            symbol = symbol.Replace("&", "عليها السلام");
            symbol = symbol.Replace("¥", "رضي الله عنه");
            symbol = symbol.Replace("^", "رضي الله عنها");
            symbol = symbol.Replace("®", "رضي الله عنهما");
            symbol = symbol.Replace("¦", "رحمه الله تعالى");

            return symbol;
        }

        /// <summary>
        /// Adds 10 to the size, so the default 23 becomes 33px. It then wraps the text in a
        /// right-to-left, justified document that loads the naskh font through a relative url.
        /// </summary>
        private string prepareHtmlWebview(string text_page, int font_size)
        {
            font_size = font_size + 10;
            var html = new System.Text.StringBuilder()
                .Append("<!doctype html>")
                                 .Append("<html align='justify' dir=\"rtl\"><style type=\"text/css\">@font-face {font-family: naskh;src: url('fonts/naskh.ttf')}body {font-family: naskh;font-size:" + $"{font_size}" + "px;text-align: justify;}</style>")
                                 .Append("<body>");

            html.Append(text_page).Append("</body>")
                .Append("</html>");

            return html.ToString();
        }
        /// <summary>
        /// Builds the same right-to-left wrapper as prepareHtmlWebview, but without the style block
        /// or font.
        /// </summary>
        private string prepareHtml(string text_page)
        {
            var html = new System.Text.StringBuilder()
                .Append("<!doctype html>")
                .Append("<html align='justify' dir=\"rtl\">")
                                  .Append("<body>");

            html.Append(text_page).Append("</body>")
                .Append("</html>");

            return html.ToString();
        }

        private void large_font_Clicked(object sender, System.EventArgs e)
        {
            // Steps by 2 while below 150, so from the default 23 the largest reachable size is 151
            // (149 + 2).
            if (font_size < 150)
            {
                font_size = font_size + 2;
            }
            pagetxt.FontSize = font_size;
            Preferences.Set("font_size", font_size);
            // Formats again from the raw nass rather than text_page, so markup is not applied to
            // text that already has it.
            text_page = textofpage(list[0].nass);
            source.Html = prepareHtmlWebview(text_page, font_size);
            webview.Source = source;
        }

        private void small_font_Clicked(object sender, System.EventArgs e)
        {
            // Steps down by 2 while above 10, so from 23 the smallest reachable size is 9 (11 -
            // 2).
            if (font_size > 10)
            {
                font_size = font_size - 2;
            }
            pagetxt.FontSize = font_size;
            Preferences.Set("font_size", font_size);
            text_page = textofpage(list[0].nass);
            source.Html = prepareHtmlWebview(text_page, font_size);
            webview.Source = source;
        }

        private async void share_Clicked(object sender, System.EventArgs e)
        {
            ShareMessage msgshare = new ShareMessage();
            // The shared text is the header, the page label, then the raw text with symbols
            // expanded, the < > ¢ markers removed and a line break after every period.
            msgshare.Text = "كتاب الحج والعمرة " + page_no.Text + " :" + System.Environment.NewLine +
                              replace_symbols(list[0].nass)
                              .Replace("<", "").Replace(">", "").Replace("¢", "")
                              .Replace(".", "." + System.Environment.NewLine);
            msgshare.Title = "مشاركة";
            await CrossShare.Current.Share(msgshare, null);
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            // Saves the current row id so that the last page viewed can be found again.
            Preferences.Set("last_page", list[0].id);
        }

        private void page_no_Clicked(object sender, System.EventArgs e)
        {
        }
        private async void setting_Clicked(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Turns each &lt;br&gt; into a newline and then removes every tag lazily; for example,
        /// "a&lt;br&gt;&lt;font color='red'&gt;b&lt;/font&gt;" becomes "a", a newline, then "b".
        /// </summary>
        public static string StripHTML(string input)
        {
            input = input.Replace("<br>", System.Environment.NewLine);
            return System.Text.RegularExpressions.Regex.Replace(input, "<.*?>", string.Empty);
        }

        /// <summary>
        /// Works on the label's current HTML only. Turning it on wraps each diacritic in a brown
        /// font tag. Turning it off removes exactly that wrapper, which matches the form produced
        /// here and in textofpage.
        /// </summary>
        private void tashkeel_Clicked(object sender, System.EventArgs e)
        {
            if (Preferences.Get("tashkeel", false) == false)
            {
                Preferences.Set("tashkeel", true);
                full_screen.Source = "ic_tashkeel_on.png";
                pagetxt.Text = System.Text.RegularExpressions.Regex.Replace(pagetxt.Text, @"([َ|ّ|ُ|ٌ|ٍ|ِ|ْ])", "<font color=\"brown\">$1</font>");
            }
            else
            {
                Preferences.Set("tashkeel", false);
                full_screen.Source = "ic_tashkeel_off.png";
                pagetxt.Text = System.Text.RegularExpressions.Regex.Replace(pagetxt.Text, @"<font color=\""brown\"">([َ|ّ|ُ|ٌ|ٍ|ِ|ْ])</font>", "$1");

            }
        }
        /// <summary>
        /// Starts false, so the first tap hides the bars.
        /// </summary>
        bool isfullscreen;
        HtmlWebViewSource source;
        /// <summary>
        /// Toggles the navigation bar and the status bar through the IStatusbar platform service,
        /// and picks the icon variant from the night preference.
        /// </summary>
        private void full_screen_Clicked(object sender, System.EventArgs e)
        {
            if (isfullscreen == false)
            {
                NavigationPage.SetHasNavigationBar(this, false);
                DependencyService.Get<IStatusbar>().hideStatusbar();
                isfullscreen = true;
                if (Preferences.Get("night", false) == false)
                {
                    full_screen.Source = "ic_exit_full_screen.png";
                }
                else
                {
                    full_screen.Source = "ic_exit_full_screen_n.png";
                }
            }
            else
            {
                NavigationPage.SetHasNavigationBar(this, true);
                DependencyService.Get<IStatusbar>().showStatusbar();
                isfullscreen = false;
                if (Preferences.Get("night", false) == false)
                {
                    full_screen.Source = "ic_full_screen.png";
                }
                else
                {
                    full_screen.Source = "ic_full_screen_n.png";
                }
            }
        }
        /// <summary>
        /// Reapplies night mode and picks the label font from font_type: 1 and 2 map to naskh, 3 to
        /// adobe and 4 to yaqoota; any other value leaves the family as it is.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            pagetxt.TextType = TextType.Html;
            night_mode();
            text_page = textofpage(text_page);
            font_type = Preferences.Get("font_type", 1);
            switch (font_type)
            {
                case 1:
                    pagetxt.FontFamily = "naskh";
                    break;
                case 2:
                    pagetxt.FontFamily = "naskh";
                    break;
                case 3:
                    pagetxt.FontFamily = "adobe";
                    break;
                case 4:
                    pagetxt.FontFamily = "yaqoota";
                    break;
            }
        }
        private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {

        }

        private void TapGestureRecognizer_Tapped_1(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// A right swipe moves forward and a left swipe moves back, reusing the button handlers.
        /// </summary>
        private void webview_SwipeRight(object sender, System.EventArgs e)
        {
            next_Clicked(sender, e);
        }

        private void webview_SwipeLeft(object sender, System.EventArgs e)
        {
            back_Clicked(sender, e);
        }

        private async void header_Tapped(object sender, System.EventArgs e)
        {
            // Opens Versus with the fixed database name hajj_book.db, while Title_Clicked passes
            // the name this page was opened with.
            await Navigation.PushAsync(new Versus("hajj_book.db", 0, 0));
        }

        /// <summary>
        /// Swaps image assets for night or day. Text colours change only on Android, and page_no
        /// stays white in both modes.
        /// </summary>
        public void night_mode()
        {
            if (Preferences.Get("night", false) == true)
            {
                bg_nass.BackgroundColor = Color.Transparent;
                bg_nass.Source = "bg_nass_night.png";
                imgheader.Source = "header_night.png";
                large_font.Source = "large_font_n.png";
                small_font.Source = "small_font_n.png";
                next.Source = "next_s_n.png";
                back.Source = "back_s_n.png";
                share.Source = "share_n.png";

                if (Device.OS == TargetPlatform.Android)
                {
                    pagetxt.TextColor = Color.White;
                    page_no.TextColor = Color.White;
                }
            }
            else
            {
                bg_nass.Source = "bg_nass.png";
                imgheader.Source = "header.png";
                large_font.Source = "large_font.png";
                small_font.Source = "small_font.png";
                next.Source = "next_s.png";
                back.Source = "back_s.png";
                share.Source = "share.png";
                if (Device.OS == TargetPlatform.Android)
                {
                    pagetxt.TextColor = Color.Black;
                    page_no.TextColor = Color.White;
                }
            }
        }
    }
}
