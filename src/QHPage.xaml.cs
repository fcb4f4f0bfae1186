/*
 * Code-behind for a XAML page that builds its view model as the binding context and passes each
 * appearance on to it.
 */
using Japanese.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QHPage : Templates.BackArrowScrollableView
	{
        private QHPageViewModel vm;

		public QHPage () : base()
		{
			InitializeComponent ();

			// Keeping the same instance in vm lets OnAppearing call it without casting
			// BindingContext.
			BindingContext = vm = new QHPageViewModel();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			vm.OnAppearing();
		}
	}
}
