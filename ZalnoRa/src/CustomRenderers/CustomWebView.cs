/*
 * Web view exposing a bindable integer ZoomInLevel that defaults to 3 and binds one way, from
 * source to view.
 */
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty ZoomInLevelProperty =
                        BindableProperty.Create(
                            propertyName: "ZoomInLevel",
                            returnType: typeof(int),
                            declaringType: typeof(CustomWebView),
                            defaultValue: 3,
                            defaultBindingMode: BindingMode.OneWay,
                            validateValue: null,
                            propertyChanged: OnZoomInLevelPropertyChanged);

        /// <summary>
        /// Values go through GetValue and SetValue, so bindings, styles and the change callback all
        /// see the same stored value.
        /// </summary>
        public int ZoomInLevel
        {
            get { return (int)GetValue(ZoomInLevelProperty); }
            set { SetValue(ZoomInLevelProperty, value); }
        }

        /// <summary>
        /// The bindable-property system calls this when ZoomInLevel takes a different value,
        /// passing the previous and new values boxed as objects.
        /// </summary>
        static void OnZoomInLevelPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

    }
}
