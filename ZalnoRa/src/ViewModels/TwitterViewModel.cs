using System.Collections.ObjectModel;
using XamarinForms.Models;
using ZalnoRa.ServiceClients;

namespace ZalnoRa.ViewModels
{
    /// <summary>
    /// Holds the latest tweets, loaded when the model is made; the list stays empty when they
    /// cannot be fetched.
    /// </summary>
    public class TwitterViewModel : BaseViewModel
    {
        public ObservableCollection<Tweet> Tweets { get; } = new ObservableCollection<Tweet>();

        public TwitterViewModel()
        {
            LoadTweets();
        }

        private async void LoadTweets()
        {
            var twitterDTO = await new CommonService().GetTweets();
            if (twitterDTO != null)
            {
                foreach (var tweet in twitterDTO.Tweets)
                {
                    Tweets.Add(tweet);
                }
            }
        }
    }
}
