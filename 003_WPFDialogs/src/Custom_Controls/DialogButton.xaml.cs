#pragma warning disable 1591

namespace WPF_Dialogs.Custom_Controls {
    
    
    /// <summary>
    /// DialogButton
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class DialogButton : System.Windows.Controls.Button, global::WPF_Dialogs.IDialog, System.Windows.Markup.IComponentConnector {
        
        private bool _contentLoaded;
        
        /// <summary>
        /// Gets or sets the result that the button gives to its dialog.
        /// </summary>
        /// <value>The dialog result.</value>
        public EDialogResult DialogResult {get; set;}
        
        /// <summary>
        /// Not used by the button; always <c>null</c>, setting it has no effect.
        /// </summary>
        /// <value>The folder browse dialog.</value>
        public WPF_Dialogs.Dialogs.FolderBrowseDialog FolderBrowseDialog
        {
            get
            {
                // This always returns null, and the setter discards the value.
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogButton" /> class.
        /// </summary>
        public DialogButton() {
            InitializeComponent();
            // These are set after InitializeComponent, so they replace values from the button's
            // own XAML. Attributes given where the button is used are applied later and take
            // precedence.
            Content = "DialogButton";
            // A button left at None reports None to its dialog, which then closes without reading
            // the selected path.
            DialogResult = EDialogResult.None;
            Height = 23.0;
            Width = 75.0;
        }


        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/WPF Dialogs;component/custom%20controls/dialogbutton.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Custom Controls\DialogButton.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            // No element connections exist for this control; it only marks its content as loaded.
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
