/*
 * Stand-in for the PanCardView package (CardsView): a view that shows one card of ItemsSource at a
 * time, the one at SelectedIndex, drawn with ItemTemplate. A finger swipe (Swipe, which the phone
 * calls) moves to the next card on a left swipe and the previous one on a right swipe, within the
 * items, and raises ItemSwiped with the card that was swiped away.
 */
using System.Collections;
using PanCardView.Enums;
using PanCardView.EventArgs;
using Xamarin.Forms;

namespace PanCardView.Enums
{
    public enum ItemSwipeDirection
    {
        Left,
        Right
    }
}

namespace PanCardView.EventArgs
{
    public class ItemSwipedEventArgs : System.EventArgs
    {
        public ItemSwipedEventArgs(ItemSwipeDirection direction, int index, object item)
        {
            Direction = direction;
            Index = index;
            Item = item;
        }

        public ItemSwipeDirection Direction { get; }
        public int Index { get; }
        public object Item { get; }
    }
}

namespace PanCardView
{
    public delegate void CardsViewItemSwipedEventHandler(CardsView view, ItemSwipedEventArgs args);

    public class CardsView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(CardsView));

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(CardsView), 0, BindingMode.TwoWay);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CardsView));

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public event CardsViewItemSwipedEventHandler ItemSwiped;

        public void Swipe(ItemSwipeDirection direction)
        {
            var index = SelectedIndex;
            var next = direction == ItemSwipeDirection.Left ? index + 1 : index - 1;
            if (ItemsSource == null || next < 0 || next >= ItemsSource.Count)
                return;
            SelectedIndex = next;
            ItemSwiped?.Invoke(this, new ItemSwipedEventArgs(direction, index, ItemsSource[index]));
        }
    }

    public class CarouselView : CardsView
    {
    }
}
