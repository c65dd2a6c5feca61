/*
 * Adds two values to ContentPage: a bindable, one-way EnableBackButtonOverride flag that is false
 * by default, and a settable CustomBackButtonAction. The page itself only stores both and does
 * nothing with them.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ZalnoRa
{
	/// <summary>
	/// The content page like normal page, but supports multiple gesture recognizers in IOS and backbutton override.
	/// </summary>
	public class CoolContentPage : ContentPage
	{
		public static readonly BindableProperty EnableBackButtonOverrideProperty = BindableProperty.Create("EnableBackButtonOverride", typeof(bool), typeof(CoolContentPage), false, BindingMode.OneWay);

		public bool EnableBackButtonOverride
		{
			get { return (bool)GetValue(EnableBackButtonOverrideProperty); }
			set { SetValue(EnableBackButtonOverrideProperty, value); }
		}

		public Action CustomBackButtonAction { get; set; }

		public CoolContentPage() : base()
		{

		}
	}
}
