using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WPF_Dialogs
{
    /// <summary>
    /// Interaction logic for renamer.xaml
    /// </summary>
    public partial class Renamer : Window, IDialog
    {
        /// <summary>
        /// Is raised from a closing event of a button, 
        /// so it describes the result of the dialog.
        /// </summary>
        private EDialogResult _dialogresult;

        /// <summary>
        /// Property getter and setter for _dialogresult.
        /// </summary>
        public EDialogResult DialogResult
        {
            get
            {
                return _dialogresult;
            }
            set
            {
                _dialogresult = value;
            }
        }

        public Renamer()
        {
            InitializeComponent();
            // Focus goes to the text box so the name can be typed without clicking.
            textBoxFolderName.Focus();
        }

        /// <summary>
        /// Iplements the inherted interface method 
        /// and shows the window as a modal window.
        /// </summary>
        /// <returns>Dialogresult (OK or CANCEL)</returns>
        public EDialogResult showDialog(string oldname)
        {
            // The old name is written before the window opens so the box starts filled; SelectAll
            // lets typing replace it at once.
            textBoxFolderName.Text = oldname;
            textBoxFolderName.SelectAll();
            // Blocks until the window closes; the result is taken from DialogResult, set by Enter
            // or a button.
            this.ShowDialog();
            return this.DialogResult;
        }

        public string FolderName
        {
            get { return this.textBoxFolderName.Text; }
            set { this.textBoxFolderName.Text = value; }
        }

        public object LabelTextContent
        {
            set { this.labelText.Content = value; }
        }

        public object ButtonOKContent
        {
            set { this.buttonOK.Content = value; }
        }

        public object ButtonCancelContent
        {
            set { this.buttonCancel.Content = value; }
        }

        /// <summary>
        /// This handles all the button events of all DialogButtons.
        /// </summary>
        /// <param name="sender">The DialogButton, that raised the event.</param>
        /// <param name="e"></param>
        private void DialogButton_clicked(Object sender, RoutedEventArgs e)
        {
            // ButtonBase.Click is handled at window level, so OriginalSource is the clicked
            // DialogButton; a button of another type would give null.
            WPF_Dialogs.Custom_Controls.DialogButton but =
                e.OriginalSource as WPF_Dialogs.Custom_Controls.DialogButton;
            this.DialogResult = but.DialogResult;
            this.Close();
            // Marks the click as handled once the window has already been closed.
            e.Handled = true;
        } 

        /// <summary>
        /// Hides Window.ShowDialog (bool?) so callers use showDialog(oldname), which returns an
        /// EDialogResult instead.
        /// </summary>
        private new Nullable<bool> ShowDialog()
        {
            return base.ShowDialog();
        }

        private void textBoxFolderName_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter and Return share one key value, so either test alone matches the same key;
            // Enter confirms without a click.
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                this.DialogResult = EDialogResult.OK;
                this.Close();
            }
            // Every key-up in the box is marked handled, not only Enter.
            e.Handled = true;
        }
    }
}
