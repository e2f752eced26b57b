using System.ComponentModel;
using Evvelia.Common.Interfaces.Views;

namespace Evvelia.BusinessLogic.ServiceController.Models
{
    /// <summary>
    /// A Data Source for letting the View know the current state of the Application
    /// </summary>
    public class BookMarkViewModel : INotifyPropertyChanged
    {
        #region Private Members

        private IViewState viewState;

        private event PropertyChangedEventHandler alertControllerPropertyChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// The current state of the application
        /// </summary>
        public IViewState ViewState
        {
            get
            {
                return viewState;
            }
            set
            {
                // Always notify, even when the value is unchanged.
                viewState = value;
                if (alertControllerPropertyChanged != null)
                {
                    alertControllerPropertyChanged(this, new PropertyChangedEventArgs("ViewState"));
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Callers subscribe through this event, which is backed by a private delegate so that only
        /// the setter can raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { alertControllerPropertyChanged += value; }
            remove { alertControllerPropertyChanged -= value; }
        }

        #endregion
    }
}
