/*
 * Image view whose ImageName property picks a drawable resource by name. Setting the property
 * strips any folder and extension, looks for a Resource.Drawable constant with the same name
 * regardless of case, and shows that resource.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Widget;
using Java.Lang;

namespace DrabeLix.Droid.Controls
{
    [Android.Runtime.Register("drabelix.droid.controls.CustomImageView")]
    public class CustomImageView : ImageView
    {
        public CustomImageView(Android.Content.Context context) :
            base(context)
        {

        }

        public CustomImageView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {

        }

        public CustomImageView(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected CustomImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            
        }

        public string ImageName
        {
            // Always returns an empty string; the property works only as a setter.
            get { return string.Empty; }
            set
            {
                SetImageFromImageName(value);
            }
        }

        private void SetImageFromImageName(string value)
        {
            if(string.IsNullOrEmpty(value))
            {
                return;
            }

            string propertyName = Path.GetFileNameWithoutExtension(value);
            if(string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            // Example: "icons/Camera.png" becomes "Camera" and matches a field named camera. When
            // nothing matches, the current image stays unchanged.
            FieldInfo field = typeof(Resource.Drawable).GetFields().FirstOrDefault(f => f.Name.ToLower() == propertyName.ToLower());
            if (field != null)
            {
                int rValue = (int)field.GetRawConstantValue();
                SetImageResource(rValue);
            }
        }
    }
}
