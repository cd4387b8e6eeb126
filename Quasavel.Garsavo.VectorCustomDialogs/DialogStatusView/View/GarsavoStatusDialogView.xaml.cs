using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Quasavel.Garsavo.VectorCustomDialogs.Application;
using Quasavel.Toolbox.WPF.Images;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogStatusView.View
{
    /// <summary>
    /// Interaction logic for GarsavoStatusDialogView.xaml
    /// </summary>
    public partial class GarsavoStatusDialogView
    {
        #region Constants
        /// <summary>
        /// New entries are always added at the end, so index 0 holds the oldest line.
        /// </summary>
        private const int OldestEntriesAppendTextIndex = 0;
        #endregion
                
        #region Class members

        /// <summary>
        /// Member for Title of DialogView.
        /// </summary>
        private string _dialogTitle;

        /// <summary>
        /// Member for AppendText Loop counter.
        /// </summary>
        private int _entriesAppendTextLoopCounter;

        /// <summary>
        /// Is Minimize dialog click.
        /// </summary>
        private bool _isMinimizeDialogClick = true;
        
        /// <summary>
        /// ObservableCollection to bind for ListItems.
        /// </summary>
        private ObservableCollection<string> _listItems = new ObservableCollection<string>();

        /// <summary>
        /// Member for Path to icon directory.
        /// </summary>
        string _pathToIconSet;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor of Status dialog view.
        /// </summary>        
        /// <param name="dialogTitle">Set dialog title.</param>
        /// <param name="pathToIconSet">Path to icon directory.</param>
        public GarsavoStatusDialogView(string dialogTitle, string pathToIconSet)
        {
            _pathToIconSet = pathToIconSet;
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
                throw;
            }

            //Set dialog title.
            _dialogTitle = !string.IsNullOrEmpty(dialogTitle) ? dialogTitle : "Status Window";

            ////Set dialog to default size.
            WindowState = WindowState.Normal;

            //Minimize dialog.
            MinimizeDialog(false);

            //Bind ListItems.
            listBox.ItemsSource = _listItems;

            //set required resources for dialog
            SetRequiredResources();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to append text into Status dialog windows.
        /// </summary>
        /// <param name="strTextToAppend">Text to append at the and of the listing in dialog view.</param>
        public void AppendTextIntoStatusDialogWindow(string strTextToAppend)
        {
            // The counter counts appends since the last clear, not items in the list. From the
            // 101st append on, each call removes one entry and adds one, so the list stays at 100.
            _entriesAppendTextLoopCounter++;

            //Checks if all entries till 100 or no entries are filled in the listbox.
            if (_entriesAppendTextLoopCounter > 100)
            {
                //Oldest entry removed.
                _listItems.RemoveAt(OldestEntriesAppendTextIndex);

                //Append new entry to listbox.
                _listItems.Add(strTextToAppend);
            }
            else
            {
                //Append new entry to listbox.
                _listItems.Add(strTextToAppend);
            }

            //Set dialog title internal.
            if (_isMinimizeDialogClick == false)
            {
                // _isMinimizeDialogClick is false only while the window is collapsed. In that
                // state the title bar shows the newest line instead of the dialog title.
                SetDialogTitleInternal(strTextToAppend);
            }

            //Scroll to bottom of the status dialog window listing
            listBox.ScrollIntoView(_listItems.LastOrDefault());
        }

        /// <summary>
        /// Method to clear listing of status dialog window.
        /// </summary>
        public void ClearStatusDialogWindow()
        {
            //Clear entries.
            _listItems.Clear();
            // Resetting the counter means trimming starts again only after another 100 appends.
            _entriesAppendTextLoopCounter = 0;

            //Set dialog title internal.
            if (_isMinimizeDialogClick == false)
            {
                // The list is empty at this point, so a collapsed window shows an empty title.
                SetDialogTitleInternal(_listItems.LastOrDefault() ?? System.String.Empty);
            }
        }

        /// <summary>
        /// Method to set the dialog window title.
        /// </summary>
        /// <param name="strDialogTitle">Property to set dialog title.</param>
        public void SetDialogTitle(string strDialogTitle)
        {
            this._dialogTitle = strDialogTitle;
            // The stored title is shown only while the window is expanded. When collapsed, it is
            // kept and shown again on expand.
            if (_isMinimizeDialogClick == true)
            {
                SetDialogTitleInternal(_dialogTitle);
            }
        }

        /// <summary>
        /// Method to set text into Status dialog window.
        /// </summary>
        /// <param name="strStatusDialogText">Text to set into the Status dialog window. The given listing will be cleared.</param>
        public void SetTextIntoStatusDialogWindow(string strStatusDialogText)
        {
            // Clearing first restarts the counter, so the new text becomes entry 1 of at most 100.
            ClearStatusDialogWindow();
            AppendTextIntoStatusDialogWindow(strStatusDialogText);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Method to Minimize the dialog.
        /// </summary>
        /// <param name="isStatusDialogMinimize">True if dialog should be in minimized mode; otherwise false.</param>
        private void MinimizeDialog(bool isStatusDialogMinimize)
        {
            //Variable declaration.
            double dialogWidth = SystemParameters.PrimaryScreenWidth / 3;

            //Set dialog position.
            Left = SystemParameters.PrimaryScreenWidth - dialogWidth;

            //Set maximum size of dialog.
            Width = SystemParameters.PrimaryScreenWidth / 3;
            // The window is one third of the primary screen wide and sits at its right edge. For
            // 1920x1080 that gives Width 640 and Left 1280, and the caps are MaxWidth 960 and
            // MaxHeight 540.
            MaxHeight = SystemParameters.PrimaryScreenHeight / 2;
            MaxWidth = SystemParameters.PrimaryScreenWidth / 2;

            // Collapsed height is the minimize button's rendered height plus 8, leaving only the
            // title row. Expanded height is a third of the screen height. Top is then set so the
            // bottom edge meets the bottom of the work area in both states.
            if (isStatusDialogMinimize == true)
            {
                //Set dialog to minimized size.
                Height = ButtonMinimize.ActualHeight + 8;

                //Set title name to aktiv step.
                SetDialogTitleInternal(_listItems.LastOrDefault() ?? string.Empty);

                //Set minimize button to arrow up.
                MinimizeButtonPicture.Source = ImagesHelper.GetStandardIcon(IOManager.ApplicationIconDirectory, IconResolution.Small, IconType.ChevronUp);
            }
            else
            {
                //Set dialog to maximized size.
                Height = SystemParameters.PrimaryScreenHeight / 3;

                //Set title name to window title.
                SetDialogTitleInternal(_dialogTitle);

                //Set minmize button to arrow down.
                MinimizeButtonPicture.Source = ImagesHelper.GetStandardIcon(IOManager.ApplicationIconDirectory, IconResolution.Small, IconType.ChevronDown);
            }

            //Set dialog position.
            Top = SystemParameters.WorkArea.Height - Height;
        }

        /// <summary>
        /// Method to set dialog title internal.
        /// </summary>
        /// <param name="strDialogTitle">Member containing dialog title.</param>
        private void SetDialogTitleInternal(string strDialogTitle)
        {
            // Nothing happens if the current template has no TextBlock named TitleName.
            if (Template.FindName("TitleName", this) is TextBlock titleName)
            {
                titleName.Text = strDialogTitle;
            }
        }
        #endregion

        #region Window events

        /// <summary>
        /// Method to handle minimize dialog click.
        /// </summary>
        /// <param name="sender">Send button.</param>
        /// <param name="e">Eventhandler.</param>
        private void MinimizeDialog_Click(object sender, RoutedEventArgs e)
        {
            //Checks if minimize dialog is clicked.
            if (this._isMinimizeDialogClick)
            {
                //Minimize dialog.
                MinimizeDialog(true);

                //Is dialog click to minimize.
                _isMinimizeDialogClick = false;
            }
            else
            {
                //Expend dialog.
                MinimizeDialog(false);

                //Is dialog click to maximize.
                _isMinimizeDialogClick = true;
            }         
        }

        /// <summary>
        /// Method to set required resources for dialog
        /// </summary>
        private void SetRequiredResources()
        {
            // FindResource throws if no resource with the key "NonControlResources" can be found.
            this.Resources.MergedDictionaries.Add((ResourceDictionary)FindResource("NonControlResources"));
        }
        #endregion

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Template parts such as TitleName, ImageLeft and ImageRight can be found only after
            // the template is applied, so the title is set again once the window has loaded.
            SetDialogTitleInternal(_dialogTitle);

            SetIcons();
        }

        private void SetIcons()
        {
            // Path.Combine throws on a null icon path. A missing file or template part leaves that
            // image unchanged.
            string pathLeftImage = Path.Combine(_pathToIconSet, "DialogHeaderIconLeft.png");

            if (Template.FindName("ImageLeft", this) is Image image && File.Exists(pathLeftImage))
            {
                image.Source = (ImageSource)new ImageSourceConverter().ConvertFrom(pathLeftImage);
            }

            string pathRightImage = Path.Combine(_pathToIconSet, "DialogHeaderIconRight.png");

            if (Template.FindName("ImageRight", this) is Image image2 && File.Exists(pathRightImage))
            {
                image2.Source = (ImageSource)new ImageSourceConverter().ConvertFrom(pathRightImage);
            }
        }
    }
}
