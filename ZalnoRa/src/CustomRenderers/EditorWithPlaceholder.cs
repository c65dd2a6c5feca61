/*
 * Multi-line editor adding two bindable properties: the placeholder text, which defaults to null,
 * and its colour, which defaults to gray.
 */
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class EditorWithPlaceholder : Editor
    {
        public static BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder),
                typeof(string),
                typeof(EditorWithPlaceholder),
                default(string));

        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        /// <summary>
        /// Because the default is Color.Gray, reading PlaceholderColor gives gray even when no
        /// colour has been set in markup or code.
        /// </summary>
        public static BindableProperty PlaceholderColorProperty =
            BindableProperty.Create(nameof(PlaceholderColor),
                typeof(Color),
                typeof(EditorWithPlaceholder),
                Color.Gray);

        /// <summary>
        /// Reading unboxes the stored value to Color, so the getter always yields a concrete
        /// colour.
        /// </summary>
        public Color PlaceholderColor
        {
            get { return (Color)GetValue(PlaceholderColorProperty); }
            set { SetValue(PlaceholderColorProperty, value); }
        }
    }
}
