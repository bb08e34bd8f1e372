using System;
using System.Collections.Generic;
using System.IO;
using SQLite;

namespace garbeZo.database
{
    /// <summary>
    /// The book database in LocalApplicationData, created on first use from the embedded script of
    /// the same name (hajj_book.db from hajj_book.sql), so bookmarks can be saved into it.
    /// </summary>
    public class tafseer_db
    {
        SQLiteConnection db;

        public tafseer_db(string db_name)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), db_name);
            bool exists = File.Exists(path);
            db = new SQLiteConnection(path);
            if (!exists)
            {
                using (var script = new StreamReader(typeof(tafseer_db).Assembly.GetManifestResourceStream(Path.ChangeExtension(db_name, "sql"))))
                {
                    SQLitePCL.raw.sqlite3_exec(db.Handle, script.ReadToEnd());
                }
            }
        }

        public List<pageText> GetPageText(int id)
        {
            return db.Query<pageText>("SELECT * FROM pageText WHERE id = ?", id);
        }

        public List<pageText> GetNextPageText(int _id)
        {
            return db.Query<pageText>("SELECT * FROM pageText WHERE _id = ?", _id);
        }

        public List<pageText> GetCountPage()
        {
            return db.Query<pageText>("SELECT _id FROM pageText");
        }

        public List<title> GetMainTitle(int lvl)
        {
            return db.Query<title>("SELECT id, tit FROM title WHERE lvl = ? ORDER BY rowid", lvl);
        }

        /// <summary>
        /// The pages whose text, folded as Search.replacealef folds the query (hamza and madda
        /// alef to bare alef, ta marbuta to ha), contains text; each with an excerpt around the
        /// first match in sub_text.
        /// </summary>
        public List<pageText> GetSearchPage(string text)
        {
            var found = new List<pageText>();
            foreach (var page in db.Query<pageText>("SELECT * FROM pageText ORDER BY _id"))
            {
                int at = page.nass.Replace('إ', 'ا').Replace('أ', 'ا').Replace('آ', 'ا').Replace('ة', 'ه').IndexOf(text);
                if (at < 0)
                {
                    continue;
                }
                int from = Math.Max(0, at - 40);
                int to = Math.Min(page.nass.Length, at + text.Length + 40);
                page.sub_text = excerpt(page.nass.Substring(from, at - from)) + "<font color='red'>" + excerpt(page.nass.Substring(at, text.Length)) + "</font>" + excerpt(page.nass.Substring(at + text.Length, to - at - text.Length));
                found.Add(page);
            }
            return found;
        }

        // The page's own markup is dropped and its line breaks become spaces, so the excerpt
        // reads as plain text in the result row.
        static string excerpt(string nass)
        {
            return nass.Replace("<", "").Replace(">", "").Replace("¢", "").Replace('\r', ' ');
        }

        public List<bookmarks> GetBookmarks()
        {
            return db.Query<bookmarks>("SELECT * FROM bookmarks");
        }

        public int SaveItem(bookmarks item)
        {
            return db.InsertOrReplace(item);
        }
    }
}
