/*
 * Builds a page with a gray "Tweets" title above a list. The page creates a TwitterViewModel as
 * its own binding context, and the list's items come from that model's Tweets property. A template
 * builds each row: a 60-by-60 profile picture beside a vertical stack holding the screen name, the
 * text and a media image. Those views are bound by property name to each item.
 */
using Xamarin.Forms;
using ZalnoRa.ViewModels;

namespace XamarinForms.Views
{
	public class TwitterViewPage : ContentPage
	{
		public TwitterViewPage()
		{
			this.BackgroundColor = Color.White;
			var viewModel = new TwitterViewModel();
			this.BindingContext = viewModel;
			var titleLabel = new Label
			{
				Text = "Tweets",
				TextColor = Color.Gray,
				FontSize = 24
			};

			var listLayout = new DataTemplate(() =>
			{
				// Heading
				var headingLabel = new Label
				{
					TextColor = Color.FromHex("#2196F3"),
					FontSize = 22
				};

				var bodyLabel = new Label
				{
					TextColor = Color.Black,
					FontSize = 18
				};


				var profilePicture = new Image()
				{
					WidthRequest = 60,
					HeightRequest = 60,
					VerticalOptions = LayoutOptions.Start,
				};

				var mediaImage = new Image();

				headingLabel.SetBinding(Label.TextProperty, "ScreenName");
				bodyLabel.SetBinding(Label.TextProperty, "Text");
				profilePicture.SetBinding(Image.SourceProperty, "ImageUrl");
				mediaImage.SetBinding(Image.SourceProperty, "MediaUrl");
				var viewCell = new ViewCell
				{
					View = new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						Padding = new Thickness(0, 5),
						Children =
						{
							profilePicture,
							new StackLayout
							{
								Orientation = StackOrientation.Vertical,
								Children =
								{
									headingLabel, bodyLabel, mediaImage
								}
							}
						}
					}
				};
				return viewCell;
			});
			// Uneven rows let each cell take its own height, since text length and media image
			// differ from tweet to tweet.
			var listView = new ListView
			{
				HasUnevenRows = true
			};
			listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty,
			nameof(TwitterViewModel.Tweets));
			listView.ItemTemplate = listLayout;

			this.Content = new StackLayout { Padding = new Thickness(5, 10), Children = { titleLabel, listView } };
		}
	}
}
