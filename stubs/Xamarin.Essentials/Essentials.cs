// Stand-in for Xamarin.Essentials, only the members the app calls: preferences kept in a file in
// LocalApplicationData (so they outlive a restart, as on the phone), the keep-screen-on flag, and
// a share sheet that writes what it is given to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "preferences");

        static Dictionary<string, string> Load() =>
            File.Exists(FilePath)
                ? File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();

        static void Save(string key, object value)
        {
            var all = Load();
            all[key] = value.ToString();
            File.WriteAllLines(FilePath, all.Select(p => p.Key + "=" + p.Value));
        }

        public static int Get(string key, int defaultValue) =>
            Load().TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;

        public static bool Get(string key, bool defaultValue) =>
            Load().TryGetValue(key, out var v) ? bool.Parse(v) : defaultValue;

        public static void Set(string key, int value) => Save(key, value);

        public static void Set(string key, bool value) => Save(key, value);
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }
    }

    public class ShareTextRequest
    {
        public string Text { get; set; }
        public string Title { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine("share: " + request.Title);
            Console.WriteLine(request.Text);
            return Task.CompletedTask;
        }
    }
}
