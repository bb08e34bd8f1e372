/*
 * Checks of the rules that the job tests depend on: markup of page text, the page-turn ends, the
 * font-size bounds, search excerpts and tag stripping. Some call Page and tafseer_db directly and
 * others use Phone touches.
 */
using System;
using System.Reflection;
using garbeZo.database;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests : AppTest
{
    [Fact]
    public void Textofpage_marks_up_each_form()
    {
        // Built directly with page id 4 and a search word, so textofpage can be checked on its own
        // input.
        var page = new garbeZo.Page(4, "وجوب", "hajj_book.db");
        string text = page.textofpage("<قول> ¢اسم¢ ÷ 12\r[باب]\rنص وجوب(¬3)\r__________\r(¬3) حاشية");
        // Each form gets its own markup: angle brackets, ¢ pairs, ÷, digits, \r breaks, bracketed
        // headings, the searched word, (¬n) marks and the underscore line that starts the
        // footnotes.
        Assert.Equal("<font color='darkgreen'>قول</font> <font color='brown'>اسم</font> <font color='RoyalBlue'>÷</font> ١٢"
            + "<br><font color='Firebrick'><br>[باب]<br></font></br>نص <font color='red'><u>وجوب</u></font>"
            + "<small><sup><font color='#008000' >(</font><font color='red' >٣</font><font color='#008000' >)</font></sup></small><br>"
            + "<font><small>ـــــــــــــــــــــ<br><small><sup><font color='#008000' >(</font><font color='red' >٣</font><font color='#008000' >)</font></sup></small> حاشية</small>", text);
        // On Windows the colours are hex codes and the symbols' tags are not marked up again.
        OnWindows.Android = Device.PlatformServices;
        // The platform services stay swapped after the test, but the next test's Phone.Start runs
        // Forms.Init, which sets them again.
        Device.PlatformServices = DispatchProxy.Create<IPlatformServices, OnWindows>();
        Assert.Equal("<font color='#008000'>قول</font> <font color='#0b4e95'>÷</font> ١٢", page.textofpage("<قول> ÷ 12"));
    }

    public class OnWindows : DispatchProxy
    {
        /// <summary>
        /// Static because DispatchProxy.Create passes no constructor arguments; the proxy answers
        /// UWP for RuntimePlatform and forwards every other call here.
        /// </summary>
        public static IPlatformServices Android;

        protected override object Invoke(MethodInfo method, object[] args) =>
            method.Name == "get_RuntimePlatform" ? Device.UWP : method.Invoke(Android, args);
    }

    [Fact]
    public void Page_turns_stop_at_the_first_and_last_page()
    {
        Touch("tap", "الفهرس العام", "tap", "مقدمة الكتاب");
        Assert.Contains("صفحة  ٥", Touch("tap", "back_s.png"));
        Assert.Contains("صفحة  ٦", Touch("tap", "next_s.png"));
        Touch("back", "back", "tap", "أدعية الحج", "tap", "أدعية يوم عرفة");
        Assert.Contains("صفحة  ٢٨", Touch("swipe", "right"));
        Assert.Contains("صفحة  ٢٧", Touch("swipe", "left"));
    }

    [Fact]
    public void Font_size_stays_within_its_bounds()
    {
        Touch("tap", "إكمال القراءة");
        // Worked: ten steps of 2 down from 33 would give 13, but the size holds at 19.
        for (int i = 0; i < 10; i++)
            Touch("tap", "small_font.png");
        Assert.Contains("font-size:19px", Phone.Screen());
        // Eighty steps up from 19 would give 179, but the size holds at 161.
        for (int i = 0; i < 80; i++)
            Touch("tap", "large_font.png");
        Assert.Contains("font-size:161px", Phone.Screen());
    }

    [Fact]
    public void Search_excerpt_drops_markup_and_marks_the_first_match()
    {
        // A ha-ending query still finds the ta marbuta spelling, and the excerpt keeps up to 40
        // characters on each side with markup removed.
        var found = new tafseer_db("hajj_book.db").GetSearchPage("الرواه");
        Assert.Equal(4, Assert.Single(found).id);
        Assert.Equal(" @ وأهل بيته $ حجة واحدة، ونقل عنه ذلك <font color='red'>الرواة</font> في كتبهم. من استطاع الحج فليبادر إليه", found[0].sub_text);
    }

    [Fact]
    public void StripHTML_turns_breaks_into_new_lines_and_drops_tags()
    {
        // A br tag becomes Environment.NewLine and every other tag is dropped.
        Assert.Equal("أ" + Environment.NewLine + "ب", garbeZo.Page.StripHTML("<font color='red'>أ</font><br>ب"));
    }
}
