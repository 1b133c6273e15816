using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WPF_Dialogs
{
    /// <summary>
    /// Interaction logic for delete.xaml
    /// </summary>
    public partial class Delete : Window, IDialog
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

        public Delete()
        {
            InitializeComponent();
            // Cancel gets initial focus, so the default keyboard choice on a delete prompt is not
            // to delete.
            buttonCancel.Focus();
        }

        /// <summary>
        /// Iplements the inherted interface method 
        /// and shows the window as a modal window.
        /// </summary>
        /// <returns>Dialogresult (OK or CANCEL)</returns>
        public EDialogResult showDialog()
        {
            // Blocks until the window closes; the WPF return value is ignored and the result comes
            // from DialogResult, set by the button handler.
            this.ShowDialog();
            return this.DialogResult;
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
            // The handler is attached to ButtonBase.Click on the whole window, so OriginalSource
            // is the clicked button; any other button type would give null here.
            WPF_Dialogs.Custom_Controls.DialogButton but = 
                e.OriginalSource as WPF_Dialogs.Custom_Controls.DialogButton;
            this.DialogResult = but.DialogResult;
            this.Close();
        } 

        /// <summary>
        /// Hides Window.ShowDialog (bool?) behind a private member, so callers go through
        /// showDialog and get an EDialogResult instead of the WPF result.
        /// </summary>
        private new Nullable<bool> ShowDialog()
        {
            return base.ShowDialog();
        }
    }
}
