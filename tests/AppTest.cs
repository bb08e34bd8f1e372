using System;
using System.IO;
using Xamarin.Forms;
using Xunit;

// Forms' state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the app through MainActivity on the stand-in phone, with a data folder of
/// its own, as example/ does.
/// </summary>
public abstract class AppTest : IDisposable
{
    readonly string data = Path.Combine(Path.GetTempPath(), "garbeZo-" + Guid.NewGuid());
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected AppTest()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        Console.SetOut(output);
        Phone.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(data))
            Directory.Delete(data, true);
    }

    protected static string Touch(params string[] touches)
    {
        for (int i = 0; i < touches.Length; i++)
            Phone.Touch(touches[i], touches[i] == "back" ? null : touches[++i]);
        return Phone.Screen();
    }

    protected static T Find<T>(string name) where T : Element => Phone.Current.FindByName<T>(name);
}
