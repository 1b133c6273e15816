/*
 * Shows a modal window that asks for a folder name and reports which choice closed it. Callers may
 * set the label text, button texts and starting name, then call showDialog, which blocks until the
 * window closes. Afterwards they read DialogResult and FolderName. A dialog button click or Enter
 * in the text box records the result before closing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF_Dialogs.Custom_Controls;

namespace WPF_Dialogs
{
    /// <summary>
    /// Interaction logic for NewFolder.xaml
    /// </summary>
    public partial class NewFolder : Window , IDialog
    {
        public EDialogResult DialogResult { get; set; }

        public NewFolder()
        {
            InitializeComponent();
            textBoxFolderName.Focus();
        }

        /// <summary>
        /// Returns whatever result the click or Enter handler stored before closing.
        /// </summary>
        public EDialogResult showDialog()
        {
            this.ShowDialog();
            return this.DialogResult;
        }

        public string FolderName
        {
            get { return textBoxFolderName.Text; }
            set { textBoxFolderName.Text = value; }
        }

        public object LabelTextContent
        {
            set { labelText.Content = value; }
        }

        public object ButtonOKContent
        {
            set { buttonOK.Content = value; }
        }

        public object ButtonCancelContent
        {
            set { buttonCancel.Content = value; }
        }

        private void DialogButton_clicked(object sender, RoutedEventArgs e)
        {
            // Each DialogButton carries its own result, so the clicked button decides the outcome.
            DialogButton dlgBtn = e.OriginalSource as DialogButton;
            this.DialogResult = dlgBtn.DialogResult;
            this.Close();
        }

        private void textBoxFolderName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.DialogResult = EDialogResult.OK;
                this.Close();
            }
            // Every key release in the text box is marked handled, not only Enter.
            e.Handled = true;
        }
    }
}
