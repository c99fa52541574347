/*
 * Raises PropertyChanged with the given property name, so bound views refresh when subclasses call
 * OnPropertyChanged from their setters.
 */
using System.ComponentModel;

namespace eBag.OneClickUpdate.ViewModel
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
