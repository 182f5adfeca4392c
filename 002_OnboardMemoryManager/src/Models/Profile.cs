using System.ComponentModel;

namespace OnboardMemoryManager.Models
{
    /// <summary>
    /// A profile shown in the app; Dirty while it holds changes not yet saved.
    /// </summary>
    public abstract class Profile : INotifyPropertyChanged
    {
        private bool _dirty;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool Dirty
        {
            get => _dirty;
            set
            {
                if (_dirty != value)
                {
                    _dirty = value;
                    OnPropertyChanged(nameof(Dirty));
                }
            }
        }
    }
}
