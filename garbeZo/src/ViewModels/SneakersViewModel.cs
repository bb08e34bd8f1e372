/*
 * View model that holds three colour options, two from hex codes and black, and a page's colour
 * row binds to it; each instance builds its own list.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace garbeZo.ViewModels
{
    public class SneakersViewModel
    {
        public List<SneakerColor> sneakerColor { get; set; } = new List<SneakerColor>
        {
            new SneakerColor { ColorOption = Color.FromHex("#97b8ad") },
            new SneakerColor { ColorOption = Color.FromHex("#f4c2c2") },
            new SneakerColor { ColorOption = Color.Black },
        };
    }

    public class SneakerColor
    {
        public Color ColorOption { get; set; }
    }
}
