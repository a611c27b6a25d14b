// Stand-in for the vendor's Pririren.Client view-model base: raises PropertyChanged for the views bound to it.
using System.ComponentModel;

namespace Pririren.Client
{
    public abstract class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
