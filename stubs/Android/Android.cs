// Stand-in for Android, only what the Android head calls: the Activity it derives from, the
// launch attribute and bundle it names, and the resource id manager its Resource class calls.
using System;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // On a phone this brings linked libraries' resource ids in line; here there are none.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        // What the system does when it starts the activity.
        public void PerformCreate(Android.OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }
    }
}
