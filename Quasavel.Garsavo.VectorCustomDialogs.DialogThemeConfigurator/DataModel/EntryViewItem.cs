/*
 * Wraps a key/value entry with two extra pieces of view state: an optional color guide path and an
 * error flag. Each setter passes its property name to the inherited Update; a real change to the
 * error flag also queues a background request for WPF to re-query command availability.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Quasavel.Garsavo.VectorCustomDialogs.CustomTheming;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogThemeConfigurator.DataModel
{
    [Serializable]
    // ReSharper disable once ClassNeverInstantiated.Global
    public class EntryViewItem : Entry, IHasError
    {
        /// <summary>
        /// Left out of serialization, so a deserialized item has a null path until it is set again.
        /// </summary>
        [NonSerialized]
        private string _colorGuideFullFilePath;

        private bool _hasError;

        public EntryViewItem()
        {
        }

        public EntryViewItem(string key, string value)
            : base(key, value)
        {
        }

        public EntryViewItem(string key, string value, string colorGuideFullFilePath)
            : base(key, value)
        {
            ColorGuideFullFilePath = colorGuideFullFilePath;
        }

        public string ColorGuideFullFilePath
        {
            get => _colorGuideFullFilePath;

            set
            {
                _colorGuideFullFilePath = value;
                Update(nameof(ColorGuideFullFilePath));
            }
        }

        public bool HasError
        {
            get => _hasError;

            set
            {
                // Skipping equal values avoids redundant notifications and requery requests.
                if (value != _hasError)
                {
                    _hasError = value;
                    Update(nameof(HasError));
                    InvalidateRequerySuggested();
                }
            }
        }

        private static void InvalidateRequerySuggested()
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Background,
                (Action)delegate { CommandManager.InvalidateRequerySuggested(); });
        }
    }
}
