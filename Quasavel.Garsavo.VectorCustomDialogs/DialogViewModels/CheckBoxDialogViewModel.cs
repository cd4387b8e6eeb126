using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;
using static Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels.CheckBoxListHelper;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels {
  /// <summary>
  /// View model for a checklist dialog. It implements every button contract, and Buttontype decides
  /// which of the button strings UpdateLocalization fills.
  /// </summary>
  public class CheckBoxDialogViewModel : INotifyPropertyChanged, IDisposable, ICommonDialogViewModel,
      IOk, IOkCancel, IYesNo, IYesNoCancel, IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel {
    #region Fields
    private ObservableCollection<CheckBoxListObject> _list;
    private string _textTop;
    private string _textBottom;
    private ImageSource _iconImageSource;
    private int _imageHeight;
    private int _imageWidth;
    private string[] _headerLocalization;
    private string _headerDescriptionColumn1;
    private string _headerDescriptionColumn2;
    private bool _isDisposed;
    #endregion Fields
    #region Constructor
    public CheckBoxDialogViewModel() {
      AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
      OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
      CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
      AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
      RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
      YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
      NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
      IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);
    }

    #endregion Constructor
    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged(String info) {
      if (PropertyChanged != null) {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }
    #endregion INotifyPropertyChanged
    #region ICommands
    public ICommand DoSomething { get; set; }
    public ICommand AcceptCommand { get; private set; }
    public ICommand YesCommand { get; private set; }
    public ICommand NoCommand { get; private set; }
    public ICommand OkCommand { get; private set; }
    public ICommand CancelCommand { get; private set; }
    public ICommand AbortCommand { get; private set; }
    public ICommand RetryCommand { get; private set; }
    public ICommand IgnoreCommand { get; private set; }
    #endregion
    #region Localization
    /// <summary>
    /// Empty by default. Initialized with a default string when "UpdateLocalization" is called. See below (e.g., IOk, IRetryCancel)
    /// </summary>
    public string OkString { get; set; }
    /// <summary>
    /// Empty by default. Initialized with a default string when "UpdateLocalization" is called. See below (e.g., IOk, IRetryCancel)
    /// </summary>
    public string CancelString { get; set; }
    /// <summary>
    /// Empty by default. Initialized with a default string when "UpdateLocalization" is called. See below (e.g., IOk, IRetryCancel)
    /// </summary>
    public string NoString { get; set; }
    /// <summary>
    /// Empty by default. Initialized with a default string when "UpdateLocalization" is called. See below (e.g., IOk, IRetryCancel)
    /// </summary>
    public string RetryString { get; set; }
    /// <summary>
    /// Empty by default. Initialized with a default string when "UpdateLocalization" is called. See below (e.g., IOk, IRetryCancel)
    /// </summary>
    public string IgnoreString { get; set; }
    /// <summary>
    /// Empty by default. Initialized with a default string when "UpdateLocalization" is called. See below (e.g., IOk, IRetryCancel)
    /// </summary>
    public string AbortString { get; set; }
    /// <summary>
    /// Empty by default. Initialized with a default string when "UpdateLocalization" is called. See below (e.g., IOk, IRetryCancel)
    /// </summary>
    public string YesString { get; set; }
    /// <summary>
    /// Empty by default. Initialized with a default string when "UpdateLocalization" is called. See below (e.g., IOk, IRetryCancel)
    /// </summary>
    public string AcceptString { get; set; }

    #endregion Localization
    #region ICommonDialogViewModel
    /// <summary>
    /// The Buttontype is always the FIRST part of the setup needed before applying any localization. 
    /// See DialogView.xaml.cs for an example of this.
    /// </summary>
    public ButtonFactory.DialogButtons Buttontype { get; set; }

    /// <summary>
    /// You need to call this function to apply localization or your text will not get placed in the right buttons
    /// See DialogView.xaml.cs for an example of this.
    /// </summary>
    /// <param name="l10N">Cardinality depends on the buttons you are using</param>
    /// <param name="enmDialogLanguage">Whitelabeled country code ID</param>
    public void UpdateLocalization(string[] l10N, Enums.DialogLanguage enmDialogLanguage) {

      // The array returned here replaces the caller's l10N. The indexing below needs it to hold at
      // least as many entries as Buttontype has buttons.
      ButtonFactory buttonFactory = new ButtonFactory();
      l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);

      // Array order follows the order of the names in the button type. For example,
      // AbortRetryCancel maps [0] to Abort, [1] to Retry and [2] to Cancel.
      switch (Buttontype) {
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
        // Any button type not listed above is labelled as Ok/Cancel, so it needs two entries.
        default:
          OkString = l10N[0];
          CancelString = l10N[1];
          break;
      }
    }

    /// <summary>
    /// ICommonDialogViewModel implementation handles the closing of the view
    /// </summary>
    public EventHandler DialogClose { get; set; }
    #endregion ICommonDialogViewModel
    #region Buttons
    /// <summary>
    /// DialogClose is invoked without a null check, so it must be set before any button command can
    /// run.
    /// </summary>
    private void CancelCommand_Execute(object parameter) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Cancel, Message = "Cancel" }, null);
    }

    private bool CancelCommand_CanExecute(object parameter) {
      return true;
    }

    /// <summary>
    /// Only Ok, Accept and Yes return the list (with its check states) in Object. The other buttons
    /// return only a return code and a message.
    /// </summary>
    private void OkCommand_Execute(object obj) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ok, Message = "Ok", Object = ListViewDataContext }, null);
    }

    private bool OkCommand_CanExecute(object obj) {
      return true;
    }

    private void AcceptCommand_Execute(object parameter) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Accept, Message = "Accept", Object = ListViewDataContext }, null);
    }

    private bool AcceptCommand_CanExecute(object parameter) {
      return true;
    }

    private void AbortCommand_Execute(object obj) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Abort, Message = "Abort" }, null);
    }

    private bool AbortCommand_CanExecute(object obj) {
      return true;
    }

    private void IgnoreCommand_Execute(object obj) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ignore, Message = "Ignore" }, null);
    }

    private bool IgnoreCommand_CanExecute(object obj) {
      return true;
    }

    private void RetryCommand_Execute(object obj) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Retry, Message = "Retry" }, null);
    }

    private bool RetryCommand_CanExecute(object obj) {
      return true;
    }

    private void YesCommand_Execute(object obj) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Yes, Message = "Yes", Object = ListViewDataContext }, null);
    }

    private bool YesCommand_CanExecute(object obj) {
      return true;
    }

    private void NoCommand_Execute(object obj) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.No, Message = "No" }, null);
    }

    private bool NoCommand_CanExecute(object obj) {
      return true;
    }
    #endregion Buttons
    #region Model
    public ObservableCollection<CheckBoxListObject> ListViewDataContext {
      get { return _list; }
      set {
        // The list is not copied. The dialog result hands back the same collection the caller
        // assigned.
        _list = null;
        _list = value;
        NotifyPropertyChanged("ListViewDataContext");

        #region resize columnsizes
        // The setter ends with LastColumnWidthHack at double.NaN, the WPF value for an auto-sized
        // width.
        LastColumnWidthHack = 0;
        NotifyPropertyChanged("LastColumnWidthHack");
        LastColumnWidthHack = double.NaN;
        NotifyPropertyChanged("LastColumnWidthHack");
        #endregion
      }
    }
    public double LastColumnWidthHack { get; set; }
    public string TextTop {
      get { return _textTop; }
      set {
        _textTop = value;
        NotifyPropertyChanged("TextTop");
        NotifyPropertyChanged("TextTopVisibility");
      }
    }
    public string TextBottom {
      get { return _textBottom; }
      set {
        _textBottom = value;
        NotifyPropertyChanged("TextBottom");
        NotifyPropertyChanged("TextBottomVisibility");
      }
    }
    public ImageSource IconImageSource {
      get { return _iconImageSource; }
      set {
        _iconImageSource = value;
        NotifyPropertyChanged("IconImageSource");
      }
    }
    public int ImageHeight {
      get { return _imageHeight; }
      set {
        _imageHeight = value;
        NotifyPropertyChanged("ImageHeight");
      }
    }
    public int ImageWidth {
      get { return _imageWidth; }
      set {
        _imageWidth = value;
        NotifyPropertyChanged("ImageWidth");
      }
    }
    public string[] HeaderLocalization {
      get { return _headerLocalization; }
      set {
        // A null or empty array falls back to the default English headers. It leaves
        // _headerLocalization unchanged, so the getter still returns the earlier array or null.
        if (value == null || value.Length == 0) {
          HeaderDescriptionColumn1 = "To Check";
          HeaderDescriptionColumn2 = "Description";
          return;
        }

        // A non-empty array must have at least two entries. A single entry throws
        // IndexOutOfRangeException at [1].
        _headerLocalization = value;
        HeaderDescriptionColumn1 = _headerLocalization[0];
        HeaderDescriptionColumn2 = _headerLocalization[1];
      }
    }
    public string HeaderDescriptionColumn1 {
      get { return _headerDescriptionColumn1; }
      set {
        _headerDescriptionColumn1 = value;
        NotifyPropertyChanged("HeaderDescriptionColumn1");
      }
    }
    public string HeaderDescriptionColumn2 {
      get { return _headerDescriptionColumn2; }
      set {
        _headerDescriptionColumn2 = value;
        NotifyPropertyChanged("HeaderDescriptionColumn2");
      }
    }
    #region Converted to use C# 4 compiler
    /// <summary>
    /// This is computed on each read, and the top text row collapses when TextTop is null or empty.
    /// Setting TextTop also raises a notification for "TextTopVisibility".
    /// </summary>
    public Visibility TextTopVisibility {
      get {
        return !string.IsNullOrEmpty(_textTop) ? Visibility.Visible : Visibility.Collapsed;
      }
    }
    public Visibility TextBottomVisibility {
      get {
        return !string.IsNullOrEmpty(_textBottom) ? Visibility.Visible : Visibility.Collapsed;
      }
    }
    #endregion
    #endregion Model
    #region IDisposable
    /// <summary>
    /// The finalizer and explicit calls share one path. Dispose only drops references, so running
    /// it from the finalizer touches no other object.
    /// </summary>
    ~CheckBoxDialogViewModel() {
      Dispose();
    }
    public void Dispose() {
      // Repeated calls return early, so the finalizer running after an explicit Dispose has no
      // effect.
      if (_isDisposed) { return; }
      _list = null;
      _textTop = null;
      _textBottom = null;
      _iconImageSource = null;
      _headerLocalization = null;
      _isDisposed = true;
    }
    #endregion IDisposable
  }
}
