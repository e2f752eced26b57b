/*
 * Holds the view state a verse controller works on, and raises PropertyChanged for ViewState only
 * when a different state object is assigned.
 */
using System.ComponentModel;
using Evvelia.Common.Interfaces.Views;

namespace Evvelia.BusinessLogic.ServiceController.Models
{
    public class VerseViewModel : INotifyPropertyChanged
    {
        private IViewState viewState;

        private event PropertyChangedEventHandler alertControllerPropertyChanged;

        public VerseViewModel()
        {
        }

        public IViewState ViewState
        {
            get { return viewState; }
            set
            {
                // IViewState is an interface, so != compares references: changing ids inside the
                // same object, or assigning that object again, raises no event.
                if (viewState != value)
                {
                    viewState = value;
                    if (alertControllerPropertyChanged != null)
                    {
                        alertControllerPropertyChanged(this, new PropertyChangedEventArgs("ViewState"));
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Subscribers are stored on the private backing event, which the setter invokes
            // directly.
            add { alertControllerPropertyChanged += value; }
            remove { alertControllerPropertyChanged -= value; }
        }
    }
}
