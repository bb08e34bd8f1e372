/*
 * Builds an informational page whose about_text content is always wrapped into a right-to-left,
 * justified HTML document before display. The constructor flag chooses the source text: a built-in
 * feature list with its own header, or whatever about_text already holds.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Text;

namespace garbeZo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class About_book : ContentPage
	{
		String about;
		
		public About_book(Boolean about_app)
		{
			InitializeComponent();
			NavigationPage.SetBackButtonTitle(this, "الخلف");
			// On iOS this page hides its navigation bar; other platforms keep it and its
			// back-button title.
			if (Device.OS == TargetPlatform.iOS)
			{
				NavigationPage.SetHasNavigationBar(this,false);
			}
			if (about_app)
			{
				// List items are separated by <br> tags, not newlines, so line breaks depend on
				// the text being rendered as HTML.
				about = "  تفسير الكشاف تطبيق يحتوي على تفسير الكشاف للزمخشري الذي يعتبر من أهم التفاسير مع ميزة التصفح للتفسير آية آية <br> ويأتي هذا التطبيق بمزايا وخصائص متنوعة ومفيدة وهي كالتالي:<br> 1-صفحة رئيسية يتم من خلالها الوصول للتفسير والبحث وكذلك الوصول إلى العلامات المرجعية ومتابعة القراءة كما يوجد فيها ترجمة للمؤلف .<br> 2-ميزة البحث اللحظي في التفسير والذي يتميز بالتالي:<br> -البحث عن أي آية في القرآن وإيجاد تفسيرها في الكتاب مباشرة من خلال كتابة أي جزء من الكلمة وإظهار النتيجة مباشرة<br> -البحث عن أي آية من خلال جذر الكلمة فيعطيك النتائج في الآيات التي كلماتها تكون مشتقة من كلمة البحث<br> -البحث في كلام التفسير وعن أي عبارة موجودة ضمن الكتاب<br> -يتجاهل البحث في الآيات الأخطاء الشائعة في كثير من الكلمات مثل أخطاء الهمزات والتاءات وغيرها.<br> 3-إضافة عدد غير محدد من العلامات المرجعية للرجوع إليها عند الحاجة.<br> 4-ميزة تكبير وتصغير الخط في التفسير <br> 5-التصفح بين تفسير الآيات عبر إزاحة الشاشة يمينا ويسارا أو من خلال أزرار التنقل.<br> 6-ميزة استمرار القراءة في آخر صفحة تم تصفحها في التفسير دون الحاجة إلى حفظها كعلامة مرجعية.<br> ";
				about = prepareHtml(about);
				about_text.Text = about;
				header.Text = "مميزات التطبيق";
			}
			else
			{
				// The existing label text is read, wrapped, and written back to the same label.
				about = prepareHtml(about_text.Text);
				about_text.Text = about;	
			}
			
		}

		/// <summary>
		/// Concatenates the text unescaped into a fixed wrapper, so "x" becomes "&lt;!doctype
		/// html&gt;&lt;html align='justify' dir="rtl"&gt;&lt;body&gt;x&lt;/body&gt;&lt;/html&gt;".
		/// </summary>
		private String prepareHtml(String text)
		{
			var sb = new StringBuilder()
					.Append("<!doctype html>")
					.Append("<html align='justify' dir=\"rtl\">")
					.Append("<body>");
					sb.Append(text)
					.Append("</body>")
					.Append("</html>");

			return sb.ToString();
		}
	}
}
