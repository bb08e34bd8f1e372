// Starts the app on the stand-in phone, then carries out the touches given as arguments
// (tap TEXT, type TEXT, swipe left|right, back), printing the screen after the start and after
// each touch.
using System;

Phone.Start();
Console.Write(Phone.Screen());
for (int i = 0; i < args.Length; i++)
{
    string touch = args[i];
    string what = touch == "back" ? null : args[++i];
    Console.WriteLine("> " + touch + " " + what);
    Phone.Touch(touch, what);
    Console.Write(Phone.Screen());
}
