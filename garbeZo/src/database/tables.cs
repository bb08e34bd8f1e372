using SQLite;

namespace garbeZo.database
{
    /// <summary>
    /// A page of the book: id is the page id that titles, bookmarks and the reading position name,
    /// _id its place in reading order, page the printed page number.
    /// </summary>
    public class pageText
    {
        public int id { get; set; }
        public int _id { get; set; }
        public string nass { get; set; }
        public int page { get; set; }
        // Filled by GetSearchPage only: an HTML excerpt around the match.
        public string sub_text { get; set; }
    }

    public class bookmarks
    {
        // The page id; a page holds one bookmark, saved again over the old one.
        [PrimaryKey]
        public int _id { get; set; }
        public string text { get; set; }
    }

    public class title
    {
        public int id { get; set; }
        public string tit { get; set; }
    }

    public class soralist
    {
    }
}
