/*
 * Declares IDialog, the result contract this window shares with Delete, plus a modal window for
 * editing a folder name. showDialog puts the old name in the text box and selects all of it so
 * typing replaces it, then blocks until a DialogButton click or an Enter key-up stores a result
 * and closes the window. The caller then reads the edited text from FolderName.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF_Dialogs.Custom_Controls;

namespace WPF_Dialogs
{
  public interface IDialog
  {
    EDialogResult DialogResult { get; set; }
  }

  /// <summary>
  /// Interaktionslogik für Renamer.xaml
  /// </summary>
  public partial class Renamer : Window, IDialog 
  {
    #region IDialog Members

    EDialogResult _DialogResult;
    public EDialogResult DialogResult { get { return _DialogResult; } set { _DialogResult = value; } }

    #endregion

    public Renamer()
    {
      InitializeComponent();
      textBoxFolderName.Focus();
    }

    public EDialogResult showDialog(string oldname)
    {
      textBoxFolderName.Text = oldname;
      textBoxFolderName.SelectAll();
      ShowDialog();
      return DialogResult;
    }

    public string FolderName { get { return textBoxFolderName.Text; } set { textBoxFolderName.Text = value; } }

    /// <summary>
    /// Handles OK and Cancel Buttons and decides on DialogResult
    /// </summary>
    void DialogButton_clicked(object sender, RoutedEventArgs e)
    {
      DialogButton db = e.OriginalSource as DialogButton;
      this.DialogResult = db.DialogResult;
      this.Close();
      // Marks the routed click as handled so it stops bubbling past this window.
      e.Handled = true;
    }

    public object LabelTextContent { set { this.labelText.Content = value; } }

    public object ButtonOKContent { set { this.buttonOK.Content = value; } }

    public object ButtonCancelContent { set { this.buttonCancel.Content = value; } }




    private void textBoxFolderName_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
    {
      // In WPF, Key.Enter and Key.Return are the same value, so either test matches the same key.
      if ((e.Key == Key.Enter) || (e.Key == Key.Return))
      {
        // Enter is taken as OK directly, without going through a DialogButton.
        DialogResult = EDialogResult.OK;
        this.Close();
      }
      // Every key-up is marked handled, not only Enter.
      e.Handled = true;
    }

    
  }
}
