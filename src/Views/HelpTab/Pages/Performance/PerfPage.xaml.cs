/*
 * Shows performance and device figures by binding a view model and asking it to refresh its values
 * whenever the page appears.
 */
using Japanese.Templates;
using Japanese.Views.HelpTab.Pages.Performance;
using Japanese.Views.HelpTab.Pages.Performance.ViewModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HelpTab.Pages.Performance
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PerfPage : BackArrowScrollableView
	{
		PerformanceViewModel vm;
		public PerfPage()
		{
			InitializeComponent();
			// Field keeps the view model for OnAppearing.
			BindingContext = vm = new PerformanceViewModel();
		}

		protected override async void OnAppearing() 
		{
			base.OnAppearing();
			await vm.OnAppearing();
		}
	}
}
