// The phone's part, and no more: starts the app as Android would, carries out touches on the page
// in sight and reads its screen as text, a line for each visible element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HajjBookApp;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

public static class Phone
{
    public static void Start()
    {
        // PerformCreate runs OnCreate, so Forms.Init and LoadApplication run and a new App, with a
        // new page stack, is built; files already on disk stay.
        new garbeZo.Droid.MainActivity().PerformCreate(null);
    }

    /// <summary>
    /// The cast holds only while MainPage is a NavigationPage, as App sets it; any other main page
    /// throws here.
    /// </summary>
    public static Xamarin.Forms.Page Current => ((NavigationPage)Application.Current.MainPage).CurrentPage;

    public static void Touch(string touch, string what)
    {
        switch (touch)
        {
            case "tap":
                Tap(what);
                break;
            case "type":
                // Sets the text of the first visible search bar; First throws
                // InvalidOperationException when none is shown.
                Visible(Current).OfType<SearchBar>().First().Text = what;
                break;
            case "swipe":
                var webview = Visible(Current).OfType<MyWebView>().First();
                // Any value other than left swipes right.
                if (what == "left") webview.OnSwipeLeft(); else webview.OnSwipeRight();
                break;
            case "back":
                // The navigation page gets the back button and pops its top page when there is one
                // below it.
                Application.Current.MainPage.SendBackButtonPressed();
                break;
            default:
                throw new ArgumentException("unknown touch: " + touch);
        }
    }

    static void Tap(string what)
    {
        // Toolbar items are tried first and matched on exact text, so one wins over a visible
        // element of the same name.
        var item = Current.ToolbarItems.FirstOrDefault(t => t.Text == what);
        if (item != null)
        {
            ((IMenuItemController)item).Activate();
            return;
        }
        foreach (var element in Visible(Current))
        {
            // A row matches when its text contains what, not only when it equals it, and it is
            // tapped through its ListView with its index among the templated cells.
            if (element is Cell row && Text(row).Contains(what))
            {
                var list = (ListView)row.Parent;
                list.NotifyRowTapped(((ITemplatedItemsView<Cell>)list).TemplatedItems.IndexOf(row), row);
                return;
            }
            // Other elements match on exact text, image file name or StyleId; a match that is
            // neither a button nor has a TapGestureRecognizer is skipped and the search goes on.
            if (Text(element) == what || File(element) == what || element.StyleId == what)
            {
                if (element is IButtonController button)
                {
                    button.SendClicked();
                    return;
                }
                var gesture = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (gesture != null)
                {
                    gesture.SendTapped((View)element);
                    return;
                }
            }
        }
        throw new ArgumentException("nothing to tap: " + what);
    }

    public static string Screen()
    {
        var page = Current;
        var screen = new StringBuilder("screen: " + page.GetType().Name + "\n");
        foreach (var item in page.ToolbarItems)
            screen.Append("toolbar: ").Append(item.Text).Append('\n');
        foreach (var element in Visible(page))
        {
            // Elements that match no case, such as layouts, add no line.
            switch (element)
            {
                case Label label:
                    screen.Append("label: ").Append(Text(label)).Append('\n');
                    break;
                case Button _:
                case ImageButton _:
                    // Text gives null for a button with empty text, so an image-only button is
                    // listed by its file name.
                    screen.Append("button: ").Append(Text(element) ?? File(element)).Append('\n');
                    break;
                // Images are listed only when they carry a gesture recognizer; plain images are
                // left out.
                case Image image when image.GestureRecognizers.Count > 0:
                    screen.Append("image: ").Append(File(image)).Append('\n');
                    break;
                case SearchBar search:
                    screen.Append("search: ").Append(search.Text).Append('\n');
                    break;
                case MyWebView webview:
                    // The whole HTML is printed as one entry; a source other than
                    // HtmlWebViewSource makes the cast throw.
                    screen.Append("html: ").Append(((HtmlWebViewSource)webview.Source).Html).Append('\n');
                    break;
                case Cell row:
                    screen.Append("row: ").Append(Text(row)).Append('\n');
                    break;
            }
        }
        return screen.ToString();
    }

    // The element and all it holds, in order, leaving out what is not visible; a list holds its
    // header and its rows.
    static IEnumerable<Element> Visible(Element element)
    {
        // A hidden element hides its whole subtree, because the recursion stops before its
        // children.
        if (element is VisualElement visual && !visual.IsVisible)
            yield break;
        yield return element;
        if (element is Cell)
            yield break;
        // A ListView is walked through its header, when set, and then its templated cells instead
        // of its logical children: a list with a header label and three rows yields the list, the
        // label and then the three cells.
        var children = element is ListView list
            ? new[] { list.Header as Element }.Where(h => h != null).Concat(((ITemplatedItemsView<Cell>)list).TemplatedItems)
            : ((IElementController)element).LogicalChildren;
        foreach (var child in children)
            foreach (var inner in Visible(child))
                yield return inner;
    }

    static string Text(Element element)
    {
        switch (element)
        {
            // A label without Text falls back to the joined text of its spans, or to an empty
            // string when it has neither.
            case Label label: return label.Text ?? string.Concat(label.FormattedText?.Spans.Select(s => s.Text) ?? new string[0]);
            case Button button: return string.IsNullOrEmpty(button.Text) ? null : button.Text;
            case TextCell cell: return cell.Text;
            // A ViewCell reads as the texts of its visible labels joined by spaces.
            case ViewCell cell: return string.Join(" ", Visible(cell.View).OfType<Label>().Select(l => l.Text));
            default: return null;
        }
    }

    static string File(Element element)
    {
        // Only a FileImageSource gives a name; every other source, and an element without one,
        // gives null.
        var source = element is Image image ? image.Source : element is ImageButton button ? button.Source : (element as Button)?.ImageSource;
        return (source as FileImageSource)?.File;
    }
}
