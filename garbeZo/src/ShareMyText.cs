/*
 * Opens the platform share sheet for a given text under a fixed title, dispatching the request to
 * the main thread.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace garbeZo
{
    public class ShareMyText
    {
        public async Task ShareText(string text)
        {
            
            // The share call is awaited only inside the queued callback, so the returned task
            // completes without waiting for sharing.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Share.RequestAsync(new ShareTextRequest
                {
                    Text = text,
                    Title = "مشاركة"
                }) ;
            });
        
        }
    }
}
