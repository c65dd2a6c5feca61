/*
 * Stand-in for the SwipeCards.Controls package: a stack of cards from ItemsSource, the top one drawn
 * with ItemTemplate. A finger swipe (Swipe, which the phone calls) takes the top card off the stack,
 * raising FinishedDragging and then Swiped with that card. Setup starts the stack again from the
 * first card.
 */
using System;
using System.Collections;
using Xamarin.Forms;

namespace SwipeCards.Controls.Arguments
{
    public class SwipedEventArgs : EventArgs
    {
        public SwipedEventArgs(object item, SwipeDirection direction)
        {
            Item = item;
            Direction = direction;
        }

        public object Item { get; }
        public SwipeDirection Direction { get; }
    }

    public class DraggingEventArgs : EventArgs
    {
        public DraggingEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }
}

namespace SwipeCards.Controls
{
    public class CardStackView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(CardStackView), propertyChanged: (b, o, n) => ((CardStackView)b).Setup());

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CardStackView));

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Index in ItemsSource of the card on top of the stack.
        /// </summary>
        public int TopIndex { get; private set; }

        public event EventHandler<Arguments.SwipedEventArgs> Swiped;
        public event EventHandler<Arguments.DraggingEventArgs> FinishedDragging;

        public void Setup()
        {
            TopIndex = 0;
        }

        public void Swipe(SwipeDirection direction)
        {
            if (ItemsSource == null || TopIndex >= ItemsSource.Count)
                return;
            var item = ItemsSource[TopIndex++];
            FinishedDragging?.Invoke(this, new Arguments.DraggingEventArgs(item));
            Swiped?.Invoke(this, new Arguments.SwipedEventArgs(item, direction));
        }
    }
}
