/*
 * Holds one tweet's fields; the tweet list template binds these property names as strings.
 */
namespace XamarinForms.Models
{
	public class Tweet
	{
		public Tweet()
		{
		}

		public ulong StatusID { get; set; }
		public string ScreenName { get; set; }
		public string Text { get; set; }
		public string ImageUrl { get; set; }
		public string MediaUrl { get; set; }
	}
}
