// Stand-in for Xam.Plugin.Share, only the members the app calls: the phone's share sheet, which
// here writes the title and text it is given to standard output.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Text { get; set; }
        public string Title { get; set; }
    }

    public class ShareOptions
    {
    }

    public interface IShare
    {
        Task<bool> Share(ShareMessage message, ShareOptions options = null);
    }
}

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static IShare Current { get; } = new ShareImplementation();
    }

    class ShareImplementation : IShare
    {
        public Task<bool> Share(ShareMessage message, ShareOptions options = null)
        {
            Console.WriteLine("share: " + message.Title);
            Console.WriteLine(message.Text);
            return Task.FromResult(true);
        }
    }
}
