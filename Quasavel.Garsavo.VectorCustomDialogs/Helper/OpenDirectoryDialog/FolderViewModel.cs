/*
 * Builds a folder tree for a tree view, filled lazily: a node reads the disk only on its first
 * expand. Each child it creates inherits Root and InitialDirectory, so a selection at any depth
 * reaches the same dialog view model. Setting IsExpanded on children that lie on the initial path
 * runs their ReadFolders in turn, so expanding a top node opens the whole path down to
 * InitialDirectory.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Quasavel.Garsavo.VectorCustomDialogs.DialogViewModels;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.OpenDirectoryDialog
{
    /// <summary>
    /// One folder of the directory browser's tree. Its sub-folders are read when it is first
    /// expanded; until then a folder that has any holds one empty placeholder, so the tree shows
    /// it as expandable. Selecting a folder makes it the dialog's SelectedFolder. The folders on
    /// the way to InitialDirectory open expanded, and InitialDirectory itself opens selected.
    /// </summary>
    public class FolderViewModel : INotifyPropertyChanged
    {
        private bool _isExpanded;
        private bool _isSelected;
        /// <summary>
        /// This is set once and never reset. After it, Folders is not rebuilt, so later changes on
        /// disk are not shown.
        /// </summary>
        private bool _areFoldersRead;

        public event PropertyChangedEventHandler PropertyChanged;

        public DirectoryBrowserDialogViewModel Root { get; set; }

        public string FolderPath { get; set; }

        public string FolderName { get; set; }

        public string VolumeName { get; set; }

        public string FolderIcon { get; set; }

        public string InitialDirectory { get; set; }

        public ObservableCollection<FolderViewModel> Folders { get; } = new ObservableCollection<FolderViewModel>();

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                _isExpanded = value;
                if (value)
                {
                    // After the first read, ReadFolders returns at once, so expanding again keeps
                    // the existing children.
                    ReadFolders();
                }
                else if (!_areFoldersRead && Folders.Count == 0 && HasSubFolders(FolderPath))
                {
                    // New children get IsExpanded false in ReadFolders, and this branch is how
                    // each unread child that has sub-folders gets its placeholder. The placeholder
                    // has no path and no Root.
                    Folders.Add(new FolderViewModel());
                }

                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                // Placeholders have no Root, so selecting one changes nothing in the dialog.
                if (value && Root != null)
                {
                    // Deselecting does not clear SelectedFolder; it keeps the last selected path.
                    Root.SelectedFolder = FolderPath;
                }

                OnPropertyChanged(nameof(IsSelected));
            }
        }

        private void ReadFolders()
        {
            if (_areFoldersRead)
            {
                return;
            }

            _areFoldersRead = true;
            // This removes the placeholder before the real children are added.
            Folders.Clear();

            foreach (var directory in GetSubFolders(FolderPath))
            {
                var folder = new FolderViewModel
                {
                    Root = Root,
                    FolderPath = directory,
                    FolderName = Path.GetFileName(directory),
                    InitialDirectory = InitialDirectory
                };
                // The next character must be a separator, so a prefix match alone is not enough.
                // With InitialDirectory C:\Data\Log, C:\Data (length 7) has '\' at index 7 and
                // matches, while C:\Dat has 'a' at index 6 and does not. The comparison ignores
                // case.
                var isOnInitialPath = !string.IsNullOrEmpty(InitialDirectory) &&
                                      InitialDirectory.StartsWith(directory, StringComparison.OrdinalIgnoreCase) &&
                                      (InitialDirectory.Length == directory.Length || InitialDirectory[directory.Length] == Path.DirectorySeparatorChar);
                // Only strict ancestors are expanded. InitialDirectory itself is selected but
                // stays collapsed.
                folder.IsExpanded = isOnInitialPath && InitialDirectory.Length > directory.Length;
                folder.IsSelected = isOnInitialPath && InitialDirectory.Length == directory.Length;
                Folders.Add(folder);
            }
        }

        private static bool HasSubFolders(string folderPath)
        {
            return GetSubFolders(folderPath).Any();
        }

        /// <summary>
        /// Folders that cannot be read, e.g. for lack of rights, show no sub-folders.
        /// </summary>
        private static string[] GetSubFolders(string folderPath)
        {
            try
            {
                // The sub-folders are sorted ignoring case, whatever order the file system
                // returns.
                return Directory.GetDirectories(folderPath).OrderBy(directory => directory, StringComparer.OrdinalIgnoreCase).ToArray();
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException ||
                                              exception is ArgumentException)
            {
                // An empty result makes HasSubFolders false, so the folder gets no placeholder and
                // shows as a leaf.
                return new string[0];
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
