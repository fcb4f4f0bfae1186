/*
 * Gathers figures for display. Each time the page appears, it copies stored CPU and database
 * speeds from App and reads the device make, model, OS version and screen size from
 * Xamarin.Essentials into bindable properties. Every property setter goes through SetProperty, so
 * bound views update when a value changes.
 */
using MvvmHelpers;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Japanese.Views.HelpTab.Pages.Performance.ViewModel
{
    public class PerformanceViewModel : BaseViewModel
	{
		#region Lifecycle

		public async Task OnAppearing()
		{
			CPUSpeed = App.CPUSpeed;
			DBSpeed = App.DBSpeed;
			// Capitalizes only the first letter and lowercases the rest, so "SAMSUNG" becomes
			// "Samsung"; an empty string would throw at index 0.
			DeviceManufacturer = (char.ToUpper(DeviceInfo.Manufacturer[0]) + DeviceInfo.Manufacturer.Substring(1).ToLower());
			DeviceType = DeviceInfo.Model;
			DeviceVersion = DeviceInfo.VersionString;
			PixelSize = DeviceDisplay.MainDisplayInfo.Width + " x " + DeviceDisplay.MainDisplayInfo.Height;
			// Converts pixels to density-independent units, and the int cast truncates the result:
			// 1080 px at density 2.625 gives 411.
			ActualSize = ((int)(DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density)) + " x " + ((int)(DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density));
		}

		#endregion Lifecycle

		#region Properties

		int _CPUSpeed;
		public int CPUSpeed
		{
			get => _CPUSpeed;
			set => SetProperty(ref _CPUSpeed, value);
		}

		int _DBSpeed;
		public int DBSpeed
		{
			get => _DBSpeed;
			set => SetProperty(ref _DBSpeed, value);
		}

		string _ActualSize;
		public string ActualSize
		{
			get => _ActualSize;
			set => SetProperty(ref _ActualSize, value);
		}

		string _DeviceManufacturer;
		public string DeviceManufacturer
		{
			get => _DeviceManufacturer;
			set => SetProperty(ref _DeviceManufacturer, value);
		}

		string _DeviceType;
		public string DeviceType
		{
			get => _DeviceType;
			set => SetProperty(ref _DeviceType, value);
		}

		string _DeviceVersion;
		public string DeviceVersion
		{
			get => _DeviceVersion;
			set => SetProperty(ref _DeviceVersion, value);
		}

		string _PixelSize;
		public string PixelSize
		{
			get => _PixelSize;
			set => SetProperty(ref _PixelSize, value);
		}

		#endregion Properties
	}
}
