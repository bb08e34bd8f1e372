/*
 * Refreshes Android resource id values when Style is first accessed, and blocks instantiation from
 * outside.
 */
#pragma warning disable 1591

namespace garbeZo.Droid
{
	public partial class Resource
	{
        public partial class Style
        {

            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Style() {
            }
        }
	}
}
