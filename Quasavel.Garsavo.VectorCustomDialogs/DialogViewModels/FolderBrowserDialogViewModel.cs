using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using AttachedCommandBehavior;

using Quasavel.Garsavo.VectorCustomDialogs.ButtonContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogContracts;
using Quasavel.Garsavo.VectorCustomDialogs.CommonDialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.DialogControl;
using Quasavel.Garsavo.VectorCustomDialogs.Helper.Enum;

using System.IO;
using ButtonFactory = Quasavel.Garsavo.VectorCustomDialogs.ButtonControl.ButtonFactory;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels {
  /// <summary>
  /// View model for a folder-picker dialog. Ok, Yes and Accept return the chosen path and can be
  /// gated on the folder existing. The other buttons return their own name.
  /// </summary>
  public class FolderBrowserDialogViewModel : INotifyPropertyChanged, IDisposable, ICommonDialogViewModel,
      IOk, IOkCancel, IYesNo, IYesNoCancel, IRetryCancel, IAbortRetryCancel, IAbortRetryIgnore, IAcceptCancel {
    #region Fields
    private string _messageString;
    private string _captionBrowseButton;
    private string _selectedFolder;
    private string _initialDirectory;
    private ImageSource _iconImageSource;
    private double _imageHeight;
    private double _imageWidth;
    private int _timeOut;
    private bool _isDisposed;
    #endregion Fields
    #region Constructor
    public FolderBrowserDialogViewModel() {
      AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
      OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
      CancelCommand = new RelayCommand(CancelCommand_Execute, CancelCommand_CanExecute, true);
      AbortCommand = new RelayCommand(AbortCommand_Execute, AbortCommand_CanExecute, true);
      RetryCommand = new RelayCommand(RetryCommand_Execute, RetryCommand_CanExecute, true);
      YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
      NoCommand = new RelayCommand(NoCommand_Execute, NoCommand_CanExecute, true);
      IgnoreCommand = new RelayCommand(IgnoreCommand_Execute, IgnoreCommand_CanExecute, true);
      // The command parameter must be a TextBox. Any other value becomes null through "as", and
      // the CheckSelectedFolder setter then throws on value.Text.
      DoCheckSelectFolder = new SimpleCommand {
        ExecuteDelegate = x => CheckSelectedFolder = x as TextBox
      };

      // Runs the ShowFolderBrowserDialog setter, which opens the modal folder browser and writes
      // the result back into the passed TextBox.
      DoSelectFolder = new SimpleCommand {
        ExecuteDelegate = x => ShowFolderBrowserDialog = x as TextBox
      };
    }

    #endregion Constructor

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

    #endregion    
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

      ButtonFactory buttonFactory = new ButtonFactory();
      l10N = buttonFactory.CheckLocalizationCardinalityWithButtonType(Buttontype, l10N, enmDialogLanguage);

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
        default:
          OkString = l10N[0];
          CancelString = l10N[1];
          break;
      }
    }
    #endregion ICommonDialogViewModel
    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged(String info) {
      if (PropertyChanged != null) {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }

    public ICommand DoCheckSelectFolder { get; set; }

    public ICommand DoSelectFolder { get; set; }


    #endregion INotifyPropertyChanged
    #region ICommands
    public ICommand AcceptCommand { get; private set; }
    public ICommand YesCommand { get; private set; }
    public ICommand NoCommand { get; private set; }
    public ICommand OkCommand { get; private set; }
    public ICommand CancelCommand { get; private set; }
    public ICommand AbortCommand { get; private set; }
    public ICommand RetryCommand { get; private set; }
    public ICommand IgnoreCommand { get; private set; }

    /// <summary>
    /// Message carries the selected path, not the button name. It is null if no folder was ever
    /// set.
    /// </summary>
    private void AcceptCommand_Execute(object parameter) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Accept, Message = _selectedFolder }, null);
    }

    private bool AcceptCommand_CanExecute(object parameter) {
      // Ok, Yes and Accept share this check. The other buttons are always enabled.
      return CanExecuteValidation(_selectedFolder, Directory.Exists, IsValidationMandatory);
    }

    private void CancelCommand_Execute(object parameter) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Cancel, Message = "Cancel" }, null);
    }

    private bool CancelCommand_CanExecute(object parameter) {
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
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Yes, Message = _selectedFolder }, null);
    }

    private bool YesCommand_CanExecute(object obj) {
      return CanExecuteValidation(_selectedFolder, Directory.Exists, IsValidationMandatory);
    }

    private void NoCommand_Execute(object obj) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.No, Message = "No" }, null);
    }

    private bool NoCommand_CanExecute(object obj) {
      return true;
    }

    private void OkCommand_Execute(object obj) {
      DialogClose(new DialogResult { ReturnCode = ButtonFactory.ButtonReturnValue.Ok, Message = _selectedFolder }, null);
    }

    private bool OkCommand_CanExecute(object obj) {
      return CanExecuteValidation(_selectedFolder, Directory.Exists, IsValidationMandatory);
    }


    /// <summary>
    /// ICommonDialogViewModel implementation handles the closing of the view
    /// </summary>
    public EventHandler DialogClose { get; set; }
    /// <summary>
    /// The default is false, which leaves Ok, Yes and Accept enabled even for a path that does not
    /// exist.
    /// </summary>
    public bool IsValidationMandatory { get; set; }

    /// <summary>
    /// A generic method for executing a function that takes any string as input and returns a boolean
    /// </summary>
    /// <param name="valueToVerify">The string to verify</param>
    /// <param name="function">A function (or lambda) to execute with the string as input</param>
    /// <param name="validationIsMandatory">If true does not allow validation to return true if valueToVerify is null or empty</param>
    /// <returns>Returns true depending on the validation of the function</returns>
    private bool CanExecuteValidation(string valueToVerify, Func<string, bool> function, bool validationIsMandatory) {
      // If validation is not mandatory, this is always true. If it is mandatory, the result is
      // Directory.Exists(path), which is false for null, empty or nonexistent paths. For example,
      // "C:\missing" with mandatory true gives false, and with mandatory false gives true.
      return function(valueToVerify) || !validationIsMandatory;
    }
    #endregion ICommands
    #region Model
    public ImageSource IconImageSource {
      get { return _iconImageSource; }
      set {
        // A null image leaves the previously stored image in place and raises no IconImageSource
        // notification. Only the displayed size drops to 0 by 0.
        if (value == null) {
          ImageHeight = ImageWidth = 0;
          return;
        }

        // A frozen copy cannot be modified and can be read from threads other than the one that
        // created it.
        _iconImageSource = (ImageSource)value.GetAsFrozen();

        // Only the height is checked against 64. Any taller image is forced to 64 by 64 whatever
        // its shape. For example, 128x32 becomes 64x64, while 48x200 keeps a width of 200.
        if (value.Height > 64) {
          ImageHeight = 64;
          ImageWidth = 64;
        } else {
          ImageHeight = value.Height;
          ImageWidth = value.Width;
        }
        IconImageSource.Freeze();
        NotifyPropertyChanged("IconImageSource");
      }
    }
    public int TimeOut {
      get { return _timeOut; }
      set {
        _timeOut = value;
        NotifyPropertyChanged("TimeOut");
      }
    }
    public double ImageHeight {
      get { return _imageHeight; }
      set {
        _imageHeight = value;
        NotifyPropertyChanged("ImageHeight");
      }
    }
    public double ImageWidth {
      get { return _imageWidth; }
      set {
        _imageWidth = value;
        NotifyPropertyChanged("ImageWidth");
      }
    }
    public string MessageString {
      get { return _messageString; }
      set {
        _messageString = value;
        NotifyPropertyChanged("MessageString");
      }
    }

    /// <summary>
    /// The title of the FolderBrowserDialog
    /// This is set in the DialogController
    /// </summary>
    public string FolderDialogTitle { get; set; }

    /// <summary>
    /// The text that appears in the Browse button
    /// </summary>
    public string CaptionBrowseButton {
      get { return _captionBrowseButton; }
      set {
        _captionBrowseButton = value;
        NotifyPropertyChanged("CaptionBrowseButton");
      }
    }

    /// <summary>
    /// A dummy Textbox that is used when the user clicks the folderBrowserDialogButton
    /// </summary>
    public TextBox CheckSelectedFolder {
      // The property is set-only. It copies the text without raising a notification or
      // re-evaluating the buttons, and a null TextBox throws.
      set { _selectedFolder = value.Text; }
    }

    /// <summary>
    /// A Textbox that dislpays which folder was selected
    /// </summary>
    public string TextBoxSelectedFolder {
      get { return _selectedFolder; }
      set {
        _selectedFolder = value;
        NotifyPropertyChanged("TextBoxSelectedFolder");
      }
    }

    /// <summary>
    /// Gets and set the inital directory to be displayed in the FolderBrowserDialog and the Textbox
    /// </summary>
    public string InitialDirectory {
      get { return _initialDirectory; }
      set {
        // Setting the initial directory also sets the selected folder. That lets Ok, Yes and
        // Accept validate a preset path before the user browses.
        _initialDirectory = value;
        TextBoxSelectedFolder = value;
        NotifyPropertyChanged("InitialDirectory");

        // The commands must be rebuilt after the selected folder changes, so the view re-queries
        // their CanExecute against the new path.
        UpdateButtonStates();
      }
    }

    /// <summary>
    /// Resets the Ok-, Yes- and AcceptCommand to update the valid state of them
    /// </summary>
    private void UpdateButtonStates() {
      OkCommand = null;
      OkCommand = new RelayCommand(OkCommand_Execute, OkCommand_CanExecute, true);
      NotifyPropertyChanged("OkCommand");

      YesCommand = null;
      YesCommand = new RelayCommand(YesCommand_Execute, YesCommand_CanExecute, true);
      NotifyPropertyChanged("YesCommand");

      AcceptCommand = null;
      AcceptCommand = new RelayCommand(AcceptCommand_Execute, AcceptCommand_CanExecute, true);
      NotifyPropertyChanged("AcceptCommand");
    }

    /// <summary>
    /// Bound to textbox with multibinding
    /// </summary>
    public TextBox ShowFolderBrowserDialog {
      set {
        // The browser always opens at _initialDirectory, not at the current selection. The using
        // block disposes the Windows Forms dialog after it closes.
        using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog { Description = FolderDialogTitle, SelectedPath = _initialDirectory, ShowNewFolderButton = true }) {
          if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            value.Text = folderBrowserDialog.SelectedPath;
        }

        // The TextBox text is read whether the browser returned OK or not. After a cancel,
        // whatever the box already held becomes the selected folder.
        _selectedFolder = value.Text;
        UpdateButtonStates();
      }
    }
    #endregion Model
    #region IDisposable
    ~FolderBrowserDialogViewModel() {
      // No bound listener is called from the finalizer thread.
      PropertyChanged = null;
      Dispose();
    }
    public void Dispose() {
      if (_isDisposed) { return; }
      // Once the commands are nulled, bindings that are still attached see null commands after
      // notification. This happens only for properties that raise one.
      AcceptCommand = null;
      OkCommand = null;
      CancelCommand = null;
      AbortCommand = null;
      RetryCommand = null;
      YesCommand = null;
      NoCommand = null;
      IgnoreCommand = null;

      _iconImageSource = null;
      _messageString = null;
      // Unlike the field assignment above, this goes through the setter and raises a MessageString
      // notification.
      MessageString = null;
      _isDisposed = true;
    }
    #endregion IDisposable

  }
}
