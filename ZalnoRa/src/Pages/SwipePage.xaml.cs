/*
 * Shows announcement cards in a swipe stack bound to a new SwipeModel and rebuilds the stack once
 * the last card is swiped. Each swipe's DisplayOrder is compared with the model's SwipeCount, and
 * a match sends a "Finish" message whose subscriber calls CardStackView.Setup.
 */
using System;
using System.Threading.Tasks;
using ZalnoRa.Models;
using SwipeCards.Controls.Arguments;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
 
namespace ZalnoRa.Pages
{
    public partial class SwipePage : CustomControls.MelritorContentPage
    {
        public int totalItemCount;
        public int swipedItemOrder;

        public SwipePage()
        {
            InitializeComponent();
            var model = new SwipeModel();
            BindingContext = model;
            totalItemCount = model.SwipeCount;


            CardStackView.Swiped += SwipedAction;
            CardStackView.FinishedDragging += FinishedDragging;
            // Unsubscribing first keeps a single handler even when several pages are created.
            // Setup then runs 100 ms after each message.
            MessagingCenter.Unsubscribe<string, string>("Swiped", "Finish");
            MessagingCenter.Subscribe<string, string>("Swiped", "Finish", async (sender, arg) =>
            {
                await Task.Delay(100);
                CardStackView.Setup();
            });



        }

        public void SwipedAction(object sender,SwipeCards.Controls.Arguments.SwipedEventArgs e)
        {
            AnnouncmentObject swipedObject = e.Item as AnnouncmentObject;
            // The card whose DisplayOrder equals SwipeCount counts as the last one: with 5 cards,
            // swiping the card with order 5 sends the message.
            swipedItemOrder = (int)swipedObject.DisplayOrder;
            if (swipedItemOrder == totalItemCount)
                MessagingCenter.Send("Swiped", "Finish", "Done");

        }

        public void FinishedDragging(object sender, DraggingEventArgs e)
        {
        }
    }
}
