using System;
using System.ComponentModel;

namespace Quasavel.Garsavo.VectorCustomDialogs.CustomTheming
{
    /// <summary>
    /// One value of a custom theme: the resource key and its value as text, e.g. a colour
    /// "#FF1F3A5F", a font family "Segoe UI" or a font size "12".
    /// </summary>
    [Serializable]
    public class Entry : INotifyPropertyChanged
    {
        private string _key;
        private string _value;

        public Entry()
        {
        }

        public Entry(string key, string value)
        {
            _key = key;
            _value = value;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string Key
        {
            get => _key;
            set
            {
                _key = value;
                Update(nameof(Key));
            }
        }

        public string Value
        {
            get => _value;
            set
            {
                _value = value;
                Update(nameof(Value));
            }
        }

        protected void Update(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
