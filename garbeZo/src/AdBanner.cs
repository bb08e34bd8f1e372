/*
 * Defines an advertisement placeholder view that carries a requested size and an accent
 * background.
 */
using Xamarin.Forms;
namespace garbeZo
{
	public class AdBanner: Xamarin.Forms.View
	{
		/// <summary>
		/// Banner format choices stored in Size; this class only stores the value.
		/// </summary>
		public enum Sizes
		{
			Standardbanner,    
			LargeBanner,       
			MediumRectangle,   
			FullBanner,       
			Leaderboard,   
			SmartBannerPortrait
		}

		public Sizes Size { get; set; }

		public AdBanner()
		{
			this.BackgroundColor = Color.Accent;
		}
		
	}
}
