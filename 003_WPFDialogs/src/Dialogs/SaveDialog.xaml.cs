using System.Windows;
using WPF_Dialogs.Custom_Controls;

namespace WPF_Dialogs.Dialogs
{
    /// <summary>
    /// Interaction logic for SaveDialog.xaml
    /// </summary>
    public partial class SaveDialog : Window, IDialog
    {
        /// <summary>
        /// Hides Window.DialogResult, so setting it never closes the window; it only records the
        /// choice returned by showDialog.
        /// </summary>
        public EDialogResult DialogResult { get; set; }

        public SaveDialog()
        {
            InitializeComponent();
        }

        public EDialogResult showDialog()
        {
            this.ShowDialog();
            // Stays None if the window is closed from the title bar.
            return this.DialogResult;
        }

        private void DialogButton_clicked(object sender, RoutedEventArgs e)
        {
            DialogButton dlgBtn = e.OriginalSource as DialogButton;
            this.DialogResult = dlgBtn.DialogResult;
            this.Close();
        }
    }
}
