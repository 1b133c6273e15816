/*
 * Sample window whose button handlers each create a new dialog from the WPF_Dialogs library, set
 * its options, call showDialog, then copy the result into a label. The second folder handler
 * starts from the path shown by the first, so it relies on that label being filled earlier.
 */
using System;
using System.Windows;
using WPF_Dialogs;
using WPF_Dialogs.Dialogs;

namespace WPF_Dialog_Sample
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowseDialog dlg = new FolderBrowseDialog();
            dlg.showDialog();
            labelFolderBrowse.Content = dlg.SelectedPath;
        }

        private void buttonFolderBrowserWithSelectedPath_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToString turns null content into an empty string, so an unset label and an
            // empty path both show "No Path selected".
            if (Convert.ToString(labelFolderBrowse.Content) == "")
                labelFDBWithSelecedPath.Content = "No Path selected";
            else
            {
                FolderBrowseDialog dlg = new FolderBrowseDialog();

                // Content is non-empty here, so ToString is called on a value; the earlier choice
                // becomes the starting selection.
                dlg.SelectedPath = labelFolderBrowse.Content.ToString();
                dlg.showDialog();
                labelFDBWithSelecedPath.Content = dlg.SelectedPath;
            }
        }

        private void buttonFolderBrowseDialogWithDepth_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowseDialog dlg = new FolderBrowseDialog();

            // Options are set before showDialog, and SelectedPath is read only after it returns.
            dlg.InitialPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dlg.TreeDepth = 3;
            dlg.showDialog();
            labelFDBWithDepth.Content = dlg.SelectedPath;

        }

        private void buttonSaveDialog_Click(object sender, RoutedEventArgs e)
        {
            SaveDialog dlg = new SaveDialog();

            // Any result other than Yes or No, not only Cancel, is shown as "Cancel".
            EDialogResult _result = dlg.showDialog();
            if (_result == EDialogResult.Yes)
                labelSaveDialog.Content = "Yes";
            else
                if (_result == EDialogResult.No)
                    labelSaveDialog.Content = "No";
                else
                    labelSaveDialog.Content = "Cancel";
        }
    }
}
