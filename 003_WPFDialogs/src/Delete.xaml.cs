/*
 * A modal confirmation window whose answer comes from whichever DialogButton the user clicks.
 * Callers set the label and button contents through the write-only properties, then call
 * showDialog, which blocks inside ShowDialog until the click handler copies the clicked button's
 * result into DialogResult and closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using WPF_Dialogs.Custom_Controls;

namespace WPF_Dialogs
{
  /// <summary>
  /// Interaktionslogik für Delete.xaml
  /// </summary>
  public partial class Delete : Window, IDialog 
  {
    #region IDialog Members

    EDialogResult _DialogResult;
    public EDialogResult DialogResult { get { return _DialogResult; } set { _DialogResult = value; } }

    #endregion

    public Delete()
    {
      InitializeComponent();
      buttonCancel.Focus();
    }
    public EDialogResult showDialog()
    {
      ShowDialog();
      // Returns the EDialogResult stored by the click handler, not the bool? that
      // Window.ShowDialog yields.
      return DialogResult;
    }

    /// <summary>
    /// Handles OK and Cancel Buttons and decides on DialogResult
    /// </summary>
    void DialogButton_clicked(object sender, RoutedEventArgs e)
    {
      DialogButton db = e.OriginalSource as DialogButton;
      this.DialogResult = db.DialogResult;
      this.Close();
    }

    public object LabelTextContent { set { this.labelText.Content = value; } }

    public object ButtonOKContent { set { this.buttonOK.Content = value; } }

    public object ButtonCancelContent { set { this.buttonCancel.Content = value; } }


    
  }
}
