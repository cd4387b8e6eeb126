/*
 * Backs a WPF list-selection dialog. The view binds to ListBoxDataContext for the items, to
 * TextTop, TextBottom and the icon properties for the surrounding content, and to one command per
 * button. DoSelectListItem routes the clicked item into ListBoxSelectedItem, and the Accept, Ok
 * and Yes commands later pass that item out as DialogResult.Object. Every button command ends by
 * invoking DialogClose with a DialogResult as the sender, so the owner must assign DialogClose
 * before the dialog can be answered. UpdateLocalization reads Buttontype, so Buttontype must be
 * set before that call.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using AttachedCommandBehavior;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;
using System.Windows;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels
{
    /// <summary>
    /// Implements each button-layout contract at once, so the same instance satisfies whichever
    /// layout is in use; Buttontype decides which captions UpdateLocalization fills.
    /// </summary>
    public class ListDialogViewModel : INotifyPropertyChanged, ICommonDialogViewModel, IOk, IAcceptCancel, IOkCancel, IYesNo, IYesNoCancel, IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore
    {
        private ObservableCollection<ListSelectHelper> _list;
        private string _textTop;
        private string _textBottom;
        private ImageSource _iconImageSource;
        private double _imageHeight;
        private double _imageWidth;
        /// <summary>
        /// Holds the item last chosen through DoSelectListItem or set directly. It stays null until
        /// then, and a null selection is sent as a null Object in Accept, Ok and Yes results.
        /// </summary>
        private ListSelectHelper _listBoxSelectedItem;
        private Style _listViewTemplateSelection;

        public ListDialogViewModel()
        {
            // All eight commands are built here so bindings find a non-null command from the
            // start; the ListBoxSelectedItem setter later replaces three of them.
            AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
            CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
            AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
            RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
            YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
            NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
            OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
            IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);
            // The as cast means a parameter that is null or not a ListSelectHelper clears the
            // selection to null instead of throwing.
            DoSelectListItem = new SimpleCommand
            {
                ExecuteDelegate = x => ListBoxSelectedItem = x as ListSelectHelper
            };
        }

        #region Interface implementations

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when there are no subscribers. Property names are plain strings, so
        /// renaming a property without changing its string leaves the view without updates.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public ICommand DoSelectListItem { get; set; }

        /// <summary>
        /// Not assigned anywhere in this class, so it stays null unless a caller sets it.
        /// </summary>
        public ICommand DoSetStyle { get; set; }

        public ICommand AcceptCommand { get; private set; }

        public ICommand YesCommand { get; private set; }

        public ICommand NoCommand { get; private set; }

        public ICommand OkCommand { get; private set; }

        public ICommand AbortCommand { get; private set; }

        public ICommand RetryCommand { get; private set; }

        public ICommand IgnoreCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public string OkString { get; set; }
        public string NoString { get; set; }
        public string RetryString { get; set; }
        public string IgnoreString { get; set; }
        public string CancelString { get; set; }
        public string AcceptString { get; set; }
        public string AbortString { get; set; }
        public string YesString { get; set; }

        /// <summary>
        /// Must be set before UpdateLocalization, which switches on it to decide how many captions
        /// to read and which properties receive them.
        /// </summary>
        public ButtonFactory.DialogButtons Buttontype { get; set; }

        /// <summary>
        /// Lets the ButtonFactory check l10N against Buttontype and the language, then copies the
        /// returned entries by position into that layout's captions. For example, YesNoCancel with
        /// a returned array {a, b, c} sets YesString=a, NoString=b and CancelString=c, while the
        /// captions of other layouts keep their old values. The captions raise no PropertyChanged,
        /// so values set after the view has read them are not pushed to it.
        /// </summary>
        public void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage)
        {
            var buttonFactory = new ButtonFactory();

            l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);
            switch (Buttontype)
            {
                case ButtonFactory.DialogButtons.Ok:
                        OkString = l10N[0];
                    break;
                case ButtonFactory.DialogButtons.OkCancel:
                        OkString = l10N[0];
                        CancelString = l10N[1];
                    break;
                case ButtonFactory.DialogButtons.YesNo:
                        YesString = l10N[0];
                        NoString = l10N[1];
                    break;
                case ButtonFactory.DialogButtons.RetryCancel:
                        RetryString = l10N[0];
                        CancelString = l10N[1];
                    break;
                case ButtonFactory.DialogButtons.YesNoCancel:
                        YesString = l10N[0];
                        NoString = l10N[1];
                        CancelString = l10N[2];
                    break;
                case ButtonFactory.DialogButtons.AbortRetryCancel:
                        AbortString = l10N[0];
                        RetryString = l10N[1];
                        CancelString = l10N[2];
                    break;
                case ButtonFactory.DialogButtons.AcceptCancel:
                        AcceptString = l10N[0];
                        CancelString = l10N[1];
                    break;
                case ButtonFactory.DialogButtons.AbortRetryIgnore:
                        AbortString = l10N[0];
                        RetryString = l10N[1];
                        IgnoreString = l10N[2];
                    break;
                // Any Buttontype value not listed falls back to the Ok/Cancel pair and reads two
                // entries.
                default:
                        OkString = l10N[0];
                        CancelString = l10N[1];
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Each command calls this directly, with no null check, passing a DialogResult as the
        /// sender and null as the event args, so it must be assigned before any button is pressed.
        /// </summary>
        public EventHandler DialogClose { get; set; }

        private void AcceptCommand_Execute(object parameter)
        {
            // Accept carries the current selection as Object, which is null if nothing was picked.
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Accept, Message = "Accept", Object = ListBoxSelectedItem }, null);
        }

        private bool AcceptCommand_CanExecute(object parameter)
        {
            return true;
        }

        private void CancelCommand_Execute(object parameter)
        {
            // Cancel, like Abort, Retry, Ignore and No, sets no Object, so the selection is not
            // returned with these answers.
            DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Cancel, Message = "Cancel" }, null);
        }

        private bool CancelCommand_CanExecute(object parameter)
        {
            return true;
        }

        private void AbortCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Abort,
                Message = "Abort"
            };
            DialogClose(result, null);
        }

        private bool AbortCommand_CanExecute(object obj)
        {
            return true;
        }

        private void IgnoreCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ignore,
                Message = "Ignore"
            };
            DialogClose(result, null);
        }

        private bool IgnoreCommand_CanExecute(object obj)
        {
            return true;
        }

        private void RetryCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Retry,
                Message = "Retry"
            };
            DialogClose(result, null);
        }

        private bool RetryCommand_CanExecute(object obj)
        {
            return true;
        }

        private void YesCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Yes,
                Message = "Yes",
                Object = ListBoxSelectedItem
            };
            DialogClose(result, null);
        }

        private bool YesCommand_CanExecute(object obj)
        {
            return true;
        }

        private void NoCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.No,
                Message = "No"
            };
            DialogClose(result, null);
        }

        private bool NoCommand_CanExecute(object obj)
        {
            return true;
        }

        private void OkCommand_Execute(object obj)
        {
            DialogResult result = new DialogResult
            {
                ReturnCode = ButtonFactory.ButtonReturnValue.Ok,
                Message = "Ok",
                Object = ListBoxSelectedItem
            };
            DialogClose(result, null);
        }

        private bool OkCommand_CanExecute(object obj)
        {
            return true;
        }

        public bool HaveToChooseValue { get; set; }

        /// <summary>
        /// Setting the selection swaps in new Accept, Ok and Yes command instances and notifies
        /// each one by name, so bindings to those three commands are refreshed. No notification is
        /// raised for ListBoxSelectedItem itself, so a view bound to it is not told of changes made
        /// from code.
        /// </summary>
        public ListSelectHelper ListBoxSelectedItem
        {
            get
            {
                return _listBoxSelectedItem;
            }
            set
            {
                _listBoxSelectedItem = value;
                AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
                NotifyPropertyChanged("AcceptCommand");
                OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
                NotifyPropertyChanged("OkCommand");
                YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
                NotifyPropertyChanged("YesCommand");
            }
        }

        public ObservableCollection<ListSelectHelper> ListBoxDataContext
        {
            get
            {
                return _list;
            }
            set
            {
                _list = null;
                _list = value;
                // Notifies the view when the whole collection is replaced; changes inside the
                // collection are reported by ObservableCollection itself.
                NotifyPropertyChanged("ListBoxDataContext");
            }
        }

        public string TextTop
        {
            get
            {
                return _textTop;
            }
            set
            {
                _textTop = value;
                NotifyPropertyChanged("TextTop");
            }
        }

        public string TextBottom
        {
            get
            {
                return _textBottom;
            }
            set
            {
                _textBottom = value;
                NotifyPropertyChanged("TextBottom");
            }
        }

        public Style ListViewTemplateSelection
        {
            get
            {
                return _listViewTemplateSelection;
            }
            set
            {
                _listViewTemplateSelection = value;
                NotifyPropertyChanged("ListViewTemplateSelection");
            }
        }

        /// <summary>
        /// A null image is ignored: the previous image and sizes stay, and nothing is raised.
        /// Otherwise only Height is tested against the 64 cap. An image 128 high by 32 wide is
        /// shown at 64x64 whatever its proportions, while one 48 high by 200 wide keeps 48x200.
        /// </summary>
        public ImageSource IconImageSource
        {
            get { return _iconImageSource; }
            set
            {
                if (value == null)
                {
                    return;
                }

                _iconImageSource = value;

                if (value.Height > 64)
                {
                    ImageHeight = 64;
                    ImageWidth = 64;
                }
                else
                {
                    ImageHeight = value.Height;
                    ImageWidth = value.Width;
                }

                // Raised after ImageHeight and ImageWidth have already notified, so the view
                // receives the new size before the new image.
                NotifyPropertyChanged("IconImageSource");
            }
        }

        public double ImageHeight
        {
            get { return _imageHeight; }
            set
            {
                _imageHeight = value;
                NotifyPropertyChanged("ImageHeight");
            }
        }

        public double ImageWidth
        {
            get { return _imageWidth; }
            set
            {
                _imageWidth = value;
                NotifyPropertyChanged("ImageWidth");
            }
        }

    }
}
