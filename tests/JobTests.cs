/*
 * End-to-end checks, one for each job of the app. Through AppTest, each test gets a fresh data
 * folder and a new start. It then drives the screens with Phone touches and asserts on the text
 * Screen prints. Preferences and the database are written under LocalApplicationData, which
 * AppTest points at that folder through XDG_DATA_HOME, so a second Phone.Start within a test keeps
 * what was saved.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using garbeZo;
using garbeZo.ViewModels;
using garbeZo.Views;
using Xamarin.Forms;
using Xunit;

/// <summary>
/// One test a job, each started from the home screen of the app launched through MainActivity.
/// </summary>
public class JobTests : AppTest
{
    /// <summary>
    /// Multiline lets ^ match after each newline, so this counts the row lines Screen writes, one
    /// for each visible cell.
    /// </summary>
    static int Rows(string screen) => Regex.Matches(screen, "^row: ", RegexOptions.Multiline).Count;

    [Fact]
    public void Start_shows_the_home_screen()
    {
        string screen = Phone.Screen();
        Assert.StartsWith("screen: SneakersPage\n", screen);
        foreach (var text in new[] { "إكمال القراءة", "المرجعيات", "البحث", "الفهرس العام", "ملحق من المؤلف", "مناسك الحج", "أدعية الحج" })
            Assert.Contains("button: " + text + "\n", screen);
    }

    [Fact]
    public void Continue_reading_opens_page_4_then_the_page_last_left_also_after_a_restart()
    {
        Assert.Contains("صفحة  ٨", Touch("tap", "إكمال القراءة"));
        // Going on a page and backing out moves the next continue on by one, so the position is
        // saved when the page is left.
        Touch("tap", "next_s.png", "back");
        Assert.Contains("صفحة  ٩", Touch("tap", "إكمال القراءة"));
        Touch("tap", "next_s.png", "tap", "بحث");
        // A new start reuses the data folder, so the saved position is read back from disk.
        Phone.Start();
        Assert.Contains("صفحة  ١٠", Touch("tap", "إكمال القراءة"));
    }

    [Fact]
    public void Page_shows_its_number_and_marked_up_text_in_the_web_view()
    {
        string screen = Touch("tap", "إكمال القراءة");
        Assert.StartsWith("screen: Page\n", screen);
        Assert.Contains("label: كتاب الحج والعمرة\n", screen);
        Assert.Contains("button: صفحة  ٨\n", screen);
        // 33px is the starting font size that the font tests step from.
        Assert.Contains("font-size:33px", screen);
        Assert.Contains("فيه ٥ شروط", screen);
        Assert.Contains("<font color='brown'>الرواة</font>", screen);
        Assert.Contains("<font><small>ـــــــــــــــــــــ", screen);
    }

    [Fact]
    public void Pages_turn_with_the_buttons_the_header_and_the_web_view()
    {
        Touch("tap", "إكمال القراءة");
        Assert.Contains("صفحة  ٩", Touch("tap", "next_s.png"));
        // In the web view, a swipe right turns forward and a swipe left turns back.
        Assert.Contains("صفحة  ١٠", Touch("swipe", "right"));
        Assert.Contains("صفحة  ٩", Touch("swipe", "left"));
        Assert.Contains("صفحة  ٨", Touch("tap", "back_s.png"));
        var header = Find<Label>("header");
        // Phone has no touch for the header, so its left-swipe recognizers are fired directly;
        // this turns back a page, as a left swipe on the web view does.
        foreach (var swipe in header.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(g => g.Direction == SwipeDirection.Left))
            swipe.SendSwiped(header, SwipeDirection.Left);
        Assert.Contains("صفحة  ٧", Phone.Screen());
    }

    [Fact]
    public void Font_size_changes_by_two_and_is_kept_for_the_next_page()
    {
        Touch("tap", "إكمال القراءة");
        // Worked: 33 + 2 = 35, two small taps give 35 − 4 = 31, and the appendix page opened after
        // going back still shows 31.
        Assert.Contains("font-size:35px", Touch("tap", "large_font.png"));
        Assert.Contains("font-size:31px", Touch("tap", "small_font.png", "tap", "small_font.png"));
        Assert.Contains("font-size:31px", Touch("back", "tap", "ملحق من المؤلف"));
    }

    [Fact]
    public void Bookmarks_are_added_listed_and_opened()
    {
        // The first page is saved twice and the second save replaces the first, so two pages give
        // two rows.
        Touch("tap", "إكمال القراءة", "tap", "أضف مرجعية", "tap", "أضف مرجعية", "tap", "next_s.png", "tap", "أضف مرجعية", "back");
        string screen = Touch("tap", "المرجعيات");
        Assert.Equal(2, Rows(screen));
        Assert.Contains("أركان الحج ٤", screen);
        Assert.Contains("صفحة  ٩", Touch("tap", "أركان الحج ٤"));
    }

    [Fact]
    public void Search_finds_folded_words_and_opens_the_page_with_the_word_underlined()
    {
        Touch("tap", "البحث");
        // The query uses a hamza alef and still matches إحرام, because the search folds both
        // alike; the red excerpt keeps the page's own spelling.
        string screen = Touch("type", "أحرام");
        Assert.Contains("label: عدد نتائج البحث : 5\n", screen);
        Assert.Equal(5, Rows(screen));
        Assert.Contains("<font color='red'>إحرام</font>", screen);
        // A final ha matches ta marbuta; typing empty text then leaves the last two results in
        // place.
        Assert.Equal(2, Rows(Touch("type", "العمره")));
        Assert.Equal(2, Rows(Touch("type", "")));
        // With no match, the count label is gone rather than showing zero.
        screen = Touch("type", "زلزال");
        Assert.Equal(0, Rows(screen));
        Assert.DoesNotContain("عدد نتائج البحث", screen);
        Touch("type", "الميقات");
        // Opening a result marks the searched word in red and underlined on the page.
        Assert.Contains("<font color='red'><u>الميقات</u></font>", Touch("tap", "الميقات"));
        Assert.StartsWith("screen: Search\n", Touch("tap", "بحث"));
        Assert.StartsWith("screen: Search\n", Touch("back", "tap", "search.png"));
    }

    [Fact]
    public void The_three_indexes_open_their_pages()
    {
        string screen = Touch("tap", "الفهرس العام");
        Assert.Contains("label: فهرس الكتاب\n", screen);
        Assert.Equal(10, Rows(screen));
        Assert.Contains("صفحة  ١١", Touch("tap", "المواقيت"));
        // The element with StyleId header shows the book index again.
        Assert.Contains("label: فهرس الكتاب\n", Touch("tap", "header"));
        Assert.Contains("label: مناسك الحج\n", Touch("back", "back", "back", "tap", "مناسك الحج"));
        Assert.Contains("صفحة  ١٦", Touch("tap", "السعي بين الصفا والمروة"));
        Assert.Contains("label: أدعية الحج\n", Touch("back", "back", "tap", "أدعية الحج"));
        Assert.Contains("صفحة  ١٤", Touch("tap", "التلبية"));
    }

    [Fact]
    public void The_appendix_opens_page_22()
    {
        string screen = Touch("tap", "ملحق من المؤلف");
        Assert.Contains("صفحة  ٢٦", screen);
        Assert.Contains("[ملحق من المؤلف]", screen);
    }

    [Fact]
    public void Share_hands_the_page_text_with_its_symbols_written_out()
    {
        Touch("tap", "إكمال القراءة", "tap", "share.png");
        string shared = output.ToString();
        // Share writes the title and text to standard output, which AppTest captures in output: a
        // heading line made of title, page label and colon, then the text with symbols spelt out.
        Assert.Contains("كتاب الحج والعمرة صفحة  ٨ :" + Environment.NewLine, shared);
        Assert.Contains("وقد حج النبي صلى الله عليه وآله وسلم مع أصحابه رضي الله عنه وأهل بيته عليهم السلام", shared);
        Assert.Contains("ونقل عنه ذلك الرواة في كتبهم." + Environment.NewLine, shared);
        Assert.DoesNotContain("<", shared);
    }

    [Fact]
    public void The_logo_opens_about_the_app_and_the_author_text_is_wrapped_alike()
    {
        string screen = Touch("tap", "our_logo.png");
        Assert.Contains("label: مميزات التطبيق\n", screen);
        Assert.Contains("label: <!doctype html><html align='justify' dir=\"rtl\"><body>", screen);
        // Built directly with false for the author text, which gets the same HTML wrapper as the
        // app text shown on screen.
        var author = (Label)new About_book(false).FindByName("about_text");
        Assert.StartsWith("<!doctype html><html align='justify' dir=\"rtl\"><body> أبو القاسم", author.Text);
    }

    [Fact]
    public void Sneaker_detail_binds_its_colour_row_to_the_view_model()
    {
        // Built without navigation; Assert.Same checks that ItemsSource is the view model's own
        // list.
        var page = new SneakerDetailPage();
        var colours = ((Grid)((ScrollView)page.Content).Content).Children.OfType<CollectionView>().Single();
        Assert.Same(((SneakersViewModel)page.BindingContext).sneakerColor, colours.ItemsSource);
    }

    [Fact]
    public async Task ShareMyText_hands_the_text_to_the_share_sheet()
    {
        // ShareMyText is called directly, with no page open.
        await new ShareMyText().ShareText("نص للمشاركة");
        Assert.Contains("نص للمشاركة", output.ToString());
    }
}
