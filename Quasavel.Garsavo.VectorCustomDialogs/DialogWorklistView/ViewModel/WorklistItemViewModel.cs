/*
 * Keeps one worklist row's processing mode and exposes it as three booleans, each true only for
 * its own mode, so three option controls can bind to them. Writing any of these booleans as true
 * goes through SampleProcessingMode, which raises change notices for all four properties and then
 * calls the parent. The images, enabled flags and captions are not stored here; each get reads
 * them from the parent or the view configuration.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.DataDomain;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogWorklistView.ViewModel
{
    /// <summary>
    /// View model of one worklist row: its status image, its cell values and its processing mode,
    /// which the view offers as Process, Exclude and Remove. Every change of the mode is reported
    /// to the parent, which keeps the row's copy and the selected-rows counter.
    /// </summary>
    internal class WorklistItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Every image getter, both enabled flags and the mode setter dereference this parent, so
        /// it must not be null.
        /// </summary>
        private readonly WorklistViewModel _parent;
        private readonly ViewConfiguration _viewConfiguration;
        /// <summary>
        /// The status is fixed at construction, so RowStatusImageSource never raises a change
        /// notice.
        /// </summary>
        private readonly RowStatus _rowStatus;
        private ProcessingMode _sampleProcessingMode;

        /// <summary>
        /// Rows are not animated, so the animate flag is not used.
        /// </summary>
        public WorklistItemViewModel(WorklistViewModel parent,
                                     ViewConfiguration viewConfiguration,
                                     bool animate,
                                     int rowID,
                                     RowStatus rowStatus,
                                     bool isEditable,
                                     ProcessingMode sampleProcessingMode,
                                     List<string> values)
        {
            _parent = parent;
            _viewConfiguration = viewConfiguration;
            _rowStatus = rowStatus;
            // The initial mode is written to the field, not through the property, so it raises no
            // notice and is not reported to the parent.
            _sampleProcessingMode = sampleProcessingMode;
            IDRow = rowID;
            IsEditable = isEditable;
            Values = values;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int IDRow { get; }

        public bool IsEditable { get; }

        /// <summary>
        /// The cell values in column order; the view shows Values[0] in Column01.
        /// </summary>
        public List<string> Values { get; }

        public ProcessingMode SampleProcessingMode
        {
            get => _sampleProcessingMode;
            set
            {
                // The parent hears only of real changes. For example, setting Exclude on a row
                // that is already Exclude does nothing.
                if (value == _sampleProcessingMode)
                {
                    return;
                }

                _sampleProcessingMode = value;
                OnPropertyChanged(nameof(SampleProcessingMode));
                // All three booleans are derived from the one field, so each must be notified.
                // Going from Process to Remove turns IsProcessingModeProcess false and
                // IsProcessingModeRemove true.
                OnPropertyChanged(nameof(IsProcessingModeProcess));
                OnPropertyChanged(nameof(IsProcessingModeExclude));
                OnPropertyChanged(nameof(IsProcessingModeRemove));
                // The field already holds the new value when the parent is called.
                _parent.ProcessingModeChanged(IDRow, value);
            }
        }

        /// <summary>
        /// Setting true chooses Process; setting false changes nothing, since another mode is
        /// chosen by setting it true.
        /// </summary>
        public bool IsProcessingModeProcess
        {
            get => _sampleProcessingMode == ProcessingMode.Process;
            set
            {
                // A false is ignored, so these setters never leave the row without a chosen mode.
                if (value)
                {
                    SampleProcessingMode = ProcessingMode.Process;
                }
            }
        }

        public bool IsProcessingModeExclude
        {
            get => _sampleProcessingMode == ProcessingMode.Exclude;
            set
            {
                // This follows the same rule as IsProcessingModeProcess: true chooses Exclude, and
                // false is ignored.
                if (value)
                {
                    SampleProcessingMode = ProcessingMode.Exclude;
                }
            }
        }

        public bool IsProcessingModeRemove
        {
            get => _sampleProcessingMode == ProcessingMode.Remove;
            set
            {
                if (value)
                {
                    SampleProcessingMode = ProcessingMode.Remove;
                }
            }
        }

        /// <summary>
        /// The flag is read from the parent on each get, and this row raises no notice when it
        /// changes.
        /// </summary>
        public bool IsExcludeModeEnabled => _parent.IsExcludeModeEnabled;

        public bool IsRemoveModeEnabled => _parent.IsRemoveModeEnabled;

        public ImageSource RowStatusImageSource
        {
            get
            {
                // Any status other than OK or Warning gets the error image.
                switch (_rowStatus)
                {
                    case RowStatus.OK:
                        return _parent.RowStatusOKImageSource;
                    case RowStatus.Warning:
                        return _parent.RowStatusWarningImageSource;
                    default:
                        return _parent.RowStatusErrorImageSource;
                }
            }
        }

        /// <summary>
        /// These images come from the parent, so all rows share the same ones.
        /// </summary>
        public ImageSource ProcessingModeProcessImageSource => _parent.ProcessingModeProcessImageSource;

        public ImageSource ProcessingModeExcludeImageSource => _parent.ProcessingModeExcludeImageSource;

        public ImageSource ProcessingModeRemoveImageSource => _parent.ProcessingModeRemoveImageSource;

        /// <summary>
        /// The captions come from the view configuration, not from the parent.
        /// </summary>
        public string SampleModeProcessText => _viewConfiguration.SampleModeProcessText;

        public string SampleModeExcludeText => _viewConfiguration.SampleModeExcludeText;

        public string SampleModeRemoveText => _viewConfiguration.SampleModeRemoveText;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
