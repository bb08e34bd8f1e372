/*
 * Extends WebView with left and right swipe events that other code raises through public methods.
 */
using System;
using Xamarin.Forms;

namespace HajjBookApp
{
	public class MyWebView:WebView
	{
		public event EventHandler SwipeLeft;
		public event EventHandler SwipeRight;

		public MyWebView()
		{
		}

		/// <summary>
		/// Passes null event arguments; without subscribers, nothing happens.
		/// </summary>
		public void OnSwipeLeft()
		{
			SwipeLeft?.Invoke(this, null);
		}

		public void OnSwipeRight()
		{
			SwipeRight?.Invoke(this, null);
		}
	}
}
