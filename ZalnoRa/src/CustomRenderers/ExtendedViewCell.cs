/*
 * List view cell carrying a bindable selected-background colour that defaults to Color.Default and
 * flows one way from the binding source to the cell; nothing in this class reads the colour.
 */
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class ExtendedViewCell : ViewCell
    {
        /// <summary>
        /// Defines the SelectedBackgroundColor bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty = 
            BindableProperty.Create(
                propertyName: "SelectedBackgroundColor",
                returnType: typeof(Color),
                declaringType: typeof(ExtendedViewCell),
                defaultValue: Color.Default,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the SelectedBackgroundColor.
        /// </summary>
        public Color SelectedBackgroundColor
        {
            // Until a value is set, this returns Color.Default rather than a concrete colour.
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }
    }
}
