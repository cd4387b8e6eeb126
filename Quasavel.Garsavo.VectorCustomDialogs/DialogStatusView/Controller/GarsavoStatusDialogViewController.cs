using System;
using System.Threading;
using System.Windows.Interop;
using Quasavel.Garsavo.VectorCustomDialogs.Converter;
using Quasavel.Garsavo.VectorCustomDialogs.DialogStatusView.View;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogStatusView.Controller
{
    /// <summary>
    /// Controller to manage the GarsavoStatusDialogView window
    /// </summary>
    public class GarsavoStatusDialogViewController
    {
        #region Public methods

        /// <summary>
        /// Method to append text in GarsavoStatusDialogView window body
        /// </summary>
        /// <param name="strTextToAppend">Text to append at the and of the listing in dialog view.</param>
        public bool AppendText(string strTextToAppend)
        {
            //Check whether the GarsavoStatusDialog is available
            if (!_isGarsavoStatusDialogVisible)
            {
                // Every public call returns false until InitializeGarsavoStatusDialog has set the
                // visibility flag.
                return false;
            }

            // Dispatcher.Invoke runs the action on the dialog's thread and blocks the caller until
            // it finishes. An exception raised there comes back through Invoke, and the method
            // returns false.
            try
            {
                //Status dialog must be executed in same thread as status dialog thread
                _statusDialogView.Dispatcher.Invoke((Action)(() =>
                {
                    _statusDialogView.AppendTextIntoStatusDialogWindow(strTextToAppend);
                }));

                return true; //Text was succesfully set
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return false; //Error in appending text
            }
        }

        /// <summary>
        /// Method to clear GarsavoStatusDialogView window body
        /// </summary>
        public bool ClearStatusDialogWindow()
        {
            //Check whether the GarsavoStatusDialog is available
            if (!_isGarsavoStatusDialogVisible)
            {
                return false;
            }

            try
            {
                //Status dialog must be executed in same thread as status dialog thread
                _statusDialogView.Dispatcher.Invoke((Action)(() =>
                {
                    _statusDialogView.ClearStatusDialogWindow();
                }));

                return true; //Text was succesfully cleared
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return false; //Error in clearing text
            }
        }
        
        /// <summary>
        /// Method to close the status dialog
        /// </summary>
        public bool CloseGarsavoStatusDialog()
        {
            //Check whether the GarsavoStatusDialog is available
            if (!_isGarsavoStatusDialogVisible)
            {
                return false;
            }

            try
            {
                //Status dialog must be executed in same thread as status dialog thread
                _statusDialogView.Dispatcher.Invoke((Action)(() =>
                {
                    // Closing the window ends ShowDialog on the dialog thread, which lets that
                    // thread finish.
                    _statusDialogView.Close();
                }));
                // Waits until the dialog thread has left ShowDialog and marked the dialog closed.
                _statusDialogViewThread.Join();

                return true; //Dialog was succesfully closed
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return false; //Error in closing Dialog
            }
        }

        /// <summary>
        /// Method to initialize the GarsavoStatusDialog with provided title text and show it 
        /// </summary>
        /// <param name="strTitleDialogText">String to set the title of dialog view.</param>
        /// <param name="owner">Pointer to the owner of the dialog</param>
        /// <param name="pathToIconSet">Path to icon directory.</param>
        public bool InitializeGarsavoStatusDialog(string strTitleDialogText, IntPtr owner, string pathToIconSet)
        {
            try
            {
                _isGarsavoStatusDialogVisible = true;
                _dialogTitle = strTitleDialogText;
                _owner = owner;
                _pathToIconSet = pathToIconSet;
                // A view left from an earlier dialog must not count as the new one.
                _statusDialogView = null;

                //make sure that STA thread and not MTA thread will be used (dialogs are using legacy com-components which require STA support
                _statusDialogViewThread = new Thread(() =>
                {
                    // An exception on this thread would end the process; the dialog becomes
                    // unavailable instead.
                    try
                    {
                        RunGarsavoStatusDialogViewThread();
                    }
                    catch (Exception exception)
                    {
                        _isGarsavoStatusDialogVisible = false;
                        Console.WriteLine(exception.Message);
                    }
                });
                // WPF windows can be created only on STA threads, and the apartment must be set
                // before Start.
                _statusDialogViewThread.SetApartmentState(ApartmentState.STA);
                _statusDialogViewThread.Start();

                //trick to make sure the class was initialized after calling an external application
                while (_statusDialogView == null && _statusDialogViewThread.IsAlive)
                {
                    // Blocks the caller until the dialog thread has created the view, or has
                    // ended without one, checking every 100 ms. Every other method needs the
                    // view's Dispatcher.
                    Thread.Sleep(100);
                }

                return _statusDialogView != null;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Method to set the Dialog title of GarsavoStatusDialogView window
        /// </summary>
        /// <param name="strDialogTitle">Member containing dialog title.</param>
        public bool SetDialogTitleIntoStatusDialogWindow(string strDialogTitle)
        {
            //Check whether the GarsavoStatusDialog is available
            if (!_isGarsavoStatusDialogVisible)
            {
                return false;
            }

            try
            {
                //Status dialog must be executed in same thread as status dialog thread
                _statusDialogView.Dispatcher.Invoke((Action)(() =>
                {
                    _statusDialogView.SetDialogTitle(strDialogTitle);
                }));

                return true; //Title was succesfully set
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return false; //Error in setting Title
            }
        }

        /// <summary>
        /// Method to set the text into status dialog window. Method triggers a method to clear dialog window first.
        /// </summary>
        /// <param name="strStatusDialogText">Status string to set into dialog window.</param>
        public bool SetTextIntoStatusDialogWindow(string strStatusDialogText)
        {
            //Check whether the GarsavoStatusDialog is available
            if (!_isGarsavoStatusDialogVisible)
            {
                return false;
            }

            try
            {
                //Status dialog must be executed in same thread as status dialog thread
                _statusDialogView.Dispatcher.Invoke((Action)(() =>
                {
                    _statusDialogView.SetTextIntoStatusDialogWindow(strStatusDialogText);
                }));

                return true; //Text was succesfully set
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                return false; //Error in setting text
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Method to run the GarsavoStatusDial.
        /// </summary>
        private void RunGarsavoStatusDialogViewThread()
        {
            // Runs on the dialog thread and reads the fields written before Start. The window
            // therefore belongs to this thread, and all access must go through its Dispatcher.
            _statusDialogView = new GarsavoStatusDialogView(_dialogTitle,_pathToIconSet);
            // Setting a native owner handle keeps the window above that owner and minimizes it
            // together with the owner.
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(_statusDialogView) { Owner = _owner };

            // ShowDialog runs the message loop on this thread until the window closes. That loop
            // processes the Dispatcher.Invoke calls from the other methods.
            _statusDialogView.ShowDialog();
            // Once the window is closed, the other methods return false instead of waiting on the
            // dispatcher of this ended thread.
            _isGarsavoStatusDialogVisible = false;
        }
        #endregion

        #region Class members

        /// <summary>
        /// Member for Status GarsavoStatusDialogViewThread
        /// </summary>
        private Thread _statusDialogViewThread;

        /// <summary>
        /// Member for Title of DialogView
        /// </summary>
        private string _dialogTitle;

        /// <summary>
        /// Member for the visibility state
        /// </summary>
        private bool _isGarsavoStatusDialogVisible;

        /// <summary>
        /// Member with the pointer to the owner 
        /// </summary>
        private IntPtr _owner;

        /// <summary>
        /// Member for Status GarsavoStatusDialogView
        /// </summary>
        private GarsavoStatusDialogView _statusDialogView;

        /// <summary>
        /// Path to icon directory
        /// </summary>
        private string _pathToIconSet;
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor for GarsavoStatusDialogViewController class.
        /// </summary>
        public GarsavoStatusDialogViewController()
        {
            // Stays false until initialization, so calls made earlier do nothing and return false.
            _isGarsavoStatusDialogVisible = false;

            new ColumnNameToWidthConverter();
        }
        #endregion
    }
}
