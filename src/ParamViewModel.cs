/*
 * Bindable item holding a selection flag, an id, a name and a state text. Being a BaseViewModel,
 * it also carries the title strings and OpenPageCmd.
 */
namespace Japanese
{
    using Xamarin.Forms;

    public class ParamViewModel : BaseViewModel
    {
        #region Fields

        bool _selected;

        int _id;

        string _name;

        string _state;

        #endregion
#region Properties

        /// <summary>
        /// Binding to Selected works because SetProperty raises PropertyChanged only when the flag
        /// flips.
        /// </summary>
        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        public int Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        #endregion
    }
}
