/*
 * Holds all app state that goes into the save file: the food, water and person lists, hint texts,
 * notification settings and a notification ID counter. Setters with backing fields raise
 * PropertyChanged so bound views refresh, and the lists are ObservableCollections that report
 * their own changes. Turning showNotifications off cancels the pending notification of every food
 * item.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using ZXing;

namespace Preppy_Mobile.ViewModel
{
    public class PreppyViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public bool firstRun { get; set; } //FirstRun for Tutorial
        private string _foodReservesHint;
        private string _waterReservesHint;
        private string _peopleHint;
        public Model.ApiFood APIObject { get; set; }
        /// <summary>
        /// These are public fields, so Json.NET saves and restores them with the rest of the model.
        /// </summary>
        public ObservableCollection<Model.Food> foodList = new ObservableCollection<Model.Food>();
        public ObservableCollection<Model.Water> waterList = new ObservableCollection<Model.Water>();
        public ObservableCollection<Model.Person> personList = new ObservableCollection<Model.Person>();
        private string _barcodeScannerResult;
        public string foodReservesHint
        {
            get { return _foodReservesHint; }
            set { _foodReservesHint = value; OnPropertyChanged("foodReservesHint"); }
        }

        public string waterReservesHint
        {
            get { return _waterReservesHint; }
            set { _waterReservesHint = value; OnPropertyChanged("waterReservesHint"); }
        }

        public string peopleHint
        {
            get { return _peopleHint; }
            set { _peopleHint = value; OnPropertyChanged("peopleHint"); }
        }

        public int globalNotificationIdCounter { get; set; }

        public string barcodeScannerResult
        {
            get { return _barcodeScannerResult; }
            set { _barcodeScannerResult = value; OnPropertyChanged("barcodeScannerResult"); }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; OnPropertyChanged("IsBusy"); }
        }

        private bool _showNotifications;
        /// <summary>
        /// This setter raises no PropertyChanged, and setting the value back to true does not
        /// schedule anything again.
        /// </summary>
        public bool showNotifications
        {
            get { return _showNotifications; }
            set {
                _showNotifications = value;
                if (!_showNotifications)
                {
                    // Iterates the static App._vm list rather than this instance's, so a model not
                    // yet assigned there cancels the items of the current one.
                    foreach(Model.Food f in App._vm.foodList)
                    {
                        Plugin.LocalNotifications.CrossLocalNotifications.Current.Cancel(f.notificationID);
                    }
                }                
            }
        }

        /// <summary>
        /// Json.NET runs this constructor and then overwrites these defaults with saved values, so
        /// firstRun stays true only for a fresh model.
        /// </summary>
        public PreppyViewModel()
        {
            foodReservesHint = "Please enter your food supplies";
            waterReservesHint = "Please enter your water supplies";
            peopleHint = "Please add people";
            showNotifications = true;
            firstRun = true;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
