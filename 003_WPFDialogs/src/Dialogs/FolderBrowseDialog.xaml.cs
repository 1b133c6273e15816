#pragma warning disable 1591

namespace WPF_Dialogs.Dialogs {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    
    
    /// <summary>
    /// FolderBrowseDialog
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class FolderBrowseDialog : System.Windows.Window, global::WPF_Dialogs.IDialog, System.Windows.Markup.IComponentConnector {
        
        
        #line 85 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
        internal WPF_Dialogs.Custom_Controls.DialogButton buttonOK;
        
        #line default
        #line hidden
        
        
        #line 86 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
        internal WPF_Dialogs.Custom_Controls.DialogButton buttonCancel;
        
        #line default
        #line hidden
        
        
        #line 87 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
        internal System.Windows.Controls.Canvas canvas1;
        
        #line default
        #line hidden
        
        
        #line 89 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
        internal System.Windows.Controls.TreeView treeViewFolders;
        
        #line default
        #line hidden
        
        
        #line 91 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
        internal System.Windows.Controls.Button buttonNewFolder;
        
        #line default
        #line hidden
        
        
        #line 103 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
        internal System.Windows.Controls.CheckBox checkBoxEmptyFolders;
        
        #line default
        #line hidden
        
        
        #line 107 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
        internal System.Windows.Controls.CheckBox checkBoxHiddenFolders;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// Gets or sets the result of the dialog.
        /// </summary>
        /// <value>The dialog result.</value>
        public EDialogResult DialogResult { get; set; }

        /// <summary>
        /// Gets or sets the selected path.
        /// </summary>
        /// <value>The path to the selected folder.</value>
        public string SelectedPath { get; set; }

        /// <summary>
        /// Gets or sets the text for computer. If treeView is initialized for language.
        /// As default it is set to "Computer"
        /// </summary>
        /// <value>The text for computer.</value>
        public string TextForComputer { get; set; }

        /// <summary>
        /// Gets or sets the text for new folder. If treeView is initialized for language. ContextMenu.
        /// As default it is set to "New Folder"
        /// </summary>
        /// <value>The text for new folder.</value>
        public string TextForNewFolder { get; set; }

        /// <summary>
        /// Gets or sets the text for rename. If treeView is initialized for language. ContextMenu.
        /// As default it is set to "Rename"
        /// </summary>
        /// <value>The text for rename.</value>
        public string TextForRename { get; set; }

        /// <summary>
        /// Gets or sets the text for delete. If treeView is initialized for language. ContextMenu.
        /// As default it is set to "Delete"
        /// </summary>
        /// <value>The text for delete.</value>
        public string TextForDelete { get; set; }

        /// <summary>
        /// Gets or sets the initial path.
        /// </summary>
        /// <value>Path, which is the highest folder of the TreeView.</value>
        public string InitialPath { get; set; }

        /// <summary>
        /// Gets or sets the depth of the TreeView. 0 means no limit.
        /// </summary>
        /// <value>Depth, start from selected Path/InitialPath.</value>
        public int TreeDepth { get; set; }
        
        /// <summary>
        /// These hold the last known checkbox states. The handlers rebuild the tree only when the
        /// new state differs, so a Checked event while the flag is already true, or an Unchecked
        /// event while it is false, does nothing.
        /// </summary>
        private bool lastValueOfEmptyFolders = true, lastValueOfHiddenFolders = true;

        private System.Collections.Generic.List<string> specialFolders = new System.Collections.Generic.List<string>();
        /// <summary>
        /// See FolderBrowseDialog.showDialog() to create a dialog we can also set the properties manually.
        /// </summary>
        public FolderBrowseDialog() {
            InitializeComponent();

            // This makes one empty slot per ESpecialFolders value, up to programFilesX86, the last
            // one, so the assignments below can index by enum cast. A member added after it needs
            // the loop to end at the new last one.
            for (int i = 0; i <= (int)ESpecialFolders.programFilesX86; i++)
                specialFolders.Add("");

            specialFolders[(int)ESpecialFolders.Desktop] = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            specialFolders[(int)ESpecialFolders.Documents] = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            specialFolders[(int)ESpecialFolders.Pictures] = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            specialFolders[(int)ESpecialFolders.Videos] = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
            specialFolders[(int)ESpecialFolders.Computer] = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            specialFolders[(int)ESpecialFolders.Music] = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
            specialFolders[(int)ESpecialFolders.StartMenu] = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
            specialFolders[(int)ESpecialFolders.ProgramFiles] = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            specialFolders[(int)ESpecialFolders.programFilesX86] = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            
            // Starting at the desktop switches on the desktop layout in loadDirectories: Documents
            // plus a Computer node listing all drives.
            InitialPath = SpecialFolders(ESpecialFolders.Desktop);
            SelectedPath = "";

            TreeDepth = 0;

            TextForComputer = "Computer";
            TextForNewFolder = "New Folder";
            TextForRename = "Rename";
            TextForDelete = "Delete";

            // These are set after InitializeComponent, so they replace any sizes given in the
            // XAML.
            buttonNewFolder.Height = 23.0;
            buttonNewFolder.Width = 75.0;
        }

        /// <summary>
        /// Handles the Clicked event of the DialogButton of the folderBrowseDialog. And set the DialogResult.
        /// Sets SelectedPath from treeView.SelectedItem.
        /// </summary>
        /// <param name="sender">The DialogButton that was clicked.</param>
        /// <param name="e">Event arguments.</param>
        private void DialogButton_clicked(object sender, RoutedEventArgs e) {
            // The cast is unchecked, so this handler may only be attached to DialogButton
            // instances.
            Custom_Controls.DialogButton db = (Custom_Controls.DialogButton)sender;
            DialogResult = db.DialogResult;

            if (DialogResult == EDialogResult.OK && treeViewFolders.SelectedItem != null) {
                try {
                    // The ToolTip carries the full folder path. The Computer node has no ToolTip,
                    // so choosing it ends in the catch, and Close below is not reached.
                    SelectedPath = ((TreeViewItem)treeViewFolders.SelectedItem).ToolTip.ToString();

                } catch (Exception) {
                    Exception ex = new Exception("No valid Folder choosen.");
                    ex.Source = "WPF_Dialogs.dll:FolderBrowseDialog:Throwing exception if \"Computer\" or sth.else was choosen (sth. without a path), the developer has to handle this.";
                    throw ex;
                }
            }
            // The window closes for every DialogButton, OK or not; SelectedPath is changed only
            // for OK.
            Close();
        }

        /// <summary>
        /// Lädt die Ordner, in den angebenen InitialPath wird gesprungen. Der im SelectedPath wird selektiert, falls angegeben.
        /// </summary>
        /// <param name="initialPath">setzt den InitialPath, falls nicht leer; dort fängt der TreeView an</param>
        private void loadFolders(string initialPath = "") {
            //löschen aller Items aus dem TreeView
            treeViewFolders.Items.Clear();
            //die neue InitialPath wird gesetzt
            if (initialPath != "")
                InitialPath = initialPath;

            // The tree has already been cleared, so a failed check leaves it empty. An empty
            // initialPath keeps the current InitialPath.
            if (!System.IO.Directory.Exists(InitialPath)) {
                throw new Exception("The Initial Path doesn't exist.");
            }
            //Prüfung des SelectedPath
            if (SelectedPath != "") {
                if (!System.IO.Directory.Exists(SelectedPath)) {
                    throw new Exception("The Selected Path doesn't exist.");
                }
                // SelectedPath must lie below InitialPath, because selectPath walks down from the
                // root node to reach it.
                if (!selectedPathIsInInitialpath()) {
                    throw new Exception("The Selected Path isn't part of the Initial Path.");
                }
            }
            //das erste Element des TreeViews Items wird gesetzt.
            treeViewFolders.Items.Add(loadDirectories(InitialPath));
            ((TreeViewItem)treeViewFolders.Items[0]).IsExpanded = true;
            //falls der Path vorher gesetzt wurde, wird dieser selektiert
            selectPath();
        }

        /// <summary>
        /// Lädt die Unterordner von übergebenen Pfad in den TreeView.
        /// In diese Methode wird für jeden Unterordner die Methode createTreeViewItem aufgerufen.
        /// </summary>
        /// <param name="path">Der Ordner von dem geladen werden soll</param>
        /// <returns>TreeViewItem, das den Pfad und alle geladenen Unterordner repräsentiert.</returns>
        private TreeViewItem loadDirectories(string path) {
            //TreeViewItem wird erstellt, das Item, das zurückgegeben wird
            TreeViewItem tvi = createTreeViewItem(path);
            //zuerst alle Items (auch das Platzhalter-Item) löschen
            tvi.Items.Clear();
            //trägt beim Start am Desktop die Eigenen Dateien und den "Computer" in den Desktop ein
            if (InitialPath == SpecialFolders(ESpecialFolders.Desktop))
                loadDesktop(tvi);
            
            //alle Ordner des aktuellen Pfad werden in das Array eingelesen
            string[] dirs = System.IO.Directory.GetDirectories(path);

            //jeder Ordner aus dem Array dirs wird in den TreeView eingetragen
            for (int i = 0; i < dirs.Length; i++) {
                // While empty folders are hidden, hidden folders are also left out unless they
                // are shown; while empty folders are shown, only the hidden test applies.
                // Any exception, such as a folder that cannot be read, leaves that folder out.
                try {
                    //Falschindikation kann bei GetDirectories kommen, weil nicht jeder Ordner geöffnet werden kann.
                    if (checkBoxEmptyFolders.IsChecked != true) {
                        if (!folderIsEmpty(dirs[i]) && (checkBoxHiddenFolders.IsChecked == true || !folderIsHidden(dirs[i]))) {
                            //für den aktuellen Ordner wird jeder Ordner innerhalb des Ordners in den TreeView eingetragen
                            tvi.Items.Add(createTreeViewItem(dirs[i]));
                        }
                    } else if (checkBoxHiddenFolders.IsChecked != true) {
                        if (!folderIsHidden(dirs[i])) {
                            //für den aktuellen Ordner wird jeder Ordner innerhalb des Ordners in den TreeView eingetragen
                            tvi.Items.Add(createTreeViewItem(dirs[i]));
                        }
                    } else {//wenn beides an ist, müssen diese auch angezeigt werden
                        tvi.Items.Add(createTreeViewItem(dirs[i]));
                    }
                    
                } catch (Exception) { }
            }

            //das erste TreeViewItem, auf jeden Fall der Anfang und der zurückzugebende.
            return tvi;
        }


        /// <summary>
        /// Erstellt das TreeViewItem, das in den TreeView eingebettet kommt.
        /// 
        /// Setzt den Header als Ordnernamen, den String, der in der GUI gesehen werden
        /// da der angebene Path den Anfang vom Ordnerpath enthält wird nach dem letzten Slash geparst.
        /// 
        /// Der path (String) wird als ToolTip ins TreeViewItem reingeschrieben.
        /// 
        /// Für jedes TreeViewItem wird gecheckt, ob es Unterordner hat, falls dies der fall ist, wird ein leeres TreeViewItem
        /// eingebettet, wird des Item expanded, also auf das + geklickt, erstellt er wieder ein TreeViewItem mit jedem Unterordner dieses Ordners.
        /// </summary>
        /// <param name="path">setzt den path des TreeViewItems.</param>
        /// <returns>das erstellte TreeViewItem.</returns>
        private TreeViewItem createTreeViewItem(string path) {
            //createTreeViewItem wird erstellt, das am ende zurückgegeben wird
            TreeViewItem tvi = new TreeViewItem();
            //Informationen für createTreeViewItem
            string name = path.Remove(0, path.LastIndexOf("\\") + 1);
            // A path ending in a backslash gives an empty name. That is a drive root: "C:\" is
            // shown as "C:" and gets the drive menu without Rename and Delete. For
            // "D:\Work\Reports" the name is "Reports".
            if (name == "") {
                name = path.Remove(path.Length - 1);
                tvi.ContextMenu = createContextMenu(true);
            } else tvi.ContextMenu = createContextMenu();
            //der Header vom Ordner wird gesetzt und wird in der GUI angezeigt
            tvi.Header = name;
            //der Path des Ordners wird als ToolTip gesetzt
            tvi.ToolTip = path;

            tvi.MouseRightButtonDown += new MouseButtonEventHandler(treeViewItems_MouseRightButtonDown);
            
            //wenn der Baum unendlich tief sein darf
            if (TreeDepth == 0) {
                if (path != "") {
                    // An empty TreeViewItem is added as a placeholder so the expander arrow shows;
                    // it is replaced by the real subfolders on first expand. Folders without
                    // subfolders get no handlers and cannot be expanded.
                    if (System.IO.Directory.GetDirectories(path).Length > 0) {
                        tvi.Items.Add(new TreeViewItem());
                        tvi.Expanded += new RoutedEventHandler(tvi_Expanded);
                        tvi.Selected += new RoutedEventHandler(tvi_Selected);
                    }
                }
            } else {
                //der Depth des aktellen Pfades soll also erkannt werden, wenn er tiefer ist, soll das +-Zeichen nicht erscheinen.
                if (path != "" && getDepth(path) < TreeDepth) {
                    //wenn er unterordner hat kommt das +-Zeichen am TreeViewItem
                    if (System.IO.Directory.GetDirectories(path).Length > 0) {
                        tvi.Items.Add(new TreeViewItem());
                        tvi.Expanded += new RoutedEventHandler(tvi_Expanded);
                        tvi.Selected += new RoutedEventHandler(tvi_Selected);
                    }
                } else {
                    //wenn der Depth erreicht oder überschritten wurde, kann sich nichts mehr beim Clicken ändern.
                    tvi.Expanded += new RoutedEventHandler(doNothing_Event);
                    tvi.Selected += new RoutedEventHandler(doNothing_Event);
                }
            }
            return tvi;
        }

        /// <summary>
        /// Eventhandler so dass nichts passiert.
        /// </summary>
        /// <param name="sender">no matter.</param>
        /// <param name="e">wird als behandelt markiert.</param>
        private void doNothing_Event(object sender, RoutedEventArgs e) {
            e.Handled = true;
        }

        /// <summary>
        /// Event, das ausgelöst wird, wenn es aufgeklappt wird.
        /// 
        /// Die Unterordner werden erst beim Aufklappen nachgeladen, so dass nur die Knoten geladen werden, die der Benutzer braucht.
        /// </summary>
        /// <param name="sender">TreeViewItem, welches ja expanded wurde.</param>
        /// <param name="e">No matter.</param>
        private void tvi_Expanded(object sender, RoutedEventArgs e) {
            // Expanded bubbles, and every expandable folder item carries this handler, so
            // OriginalSource is used to act on the item that actually expanded. Setting Handled at
            // the end keeps ancestors from handling it again.
            TreeViewItem tvi = e.OriginalSource as TreeViewItem;
            //das Platzhalter-Item für das + wird wieder gelöscht.
            if (tvi.Items.Count <= 1 && tvi.IsExpanded) {
                // This runs when the item holds only the placeholder, or a single real child,
                // which is read again. Items with two or more children keep them, so collapsing
                // and expanding does not reload them.
                tvi.Items.Clear();
                //alle Ordner des aktuellen Pfad werden in das Array eingelesen
                string[] dirs = System.IO.Directory.GetDirectories(tvi.ToolTip.ToString());
                //jeder Ordner aus dem Array dirs wird in den TreeView eingetragen
                for (int i2 = 0; i2 < dirs.Length; i2++) {
                    try {
                        //Falschindikation kann bei GetDirectories kommen, weil nicht jeder Ordner geöffnet werden kann.
                        if (checkBoxEmptyFolders.IsChecked != true) {
                            if (!folderIsEmpty(dirs[i2]) && (checkBoxHiddenFolders.IsChecked == true || !folderIsHidden(dirs[i2]))) {
                                //für den aktuellen Ordner wird jeder Ordner innerhalb des Ordners in den TreeView eingetragen
                                tvi.Items.Add(createTreeViewItem(dirs[i2]));
                            }
                        } else if (checkBoxHiddenFolders.IsChecked != true) {
                            if (!folderIsHidden(dirs[i2])) {
                                //für den aktuellen Ordner wird jeder Ordner innerhalb des Ordners in den TreeView eingetragen
                                tvi.Items.Add(createTreeViewItem(dirs[i2]));
                            }
                        } else {//wenn beides an ist, müssen diese auch angezeigt werden
                        tvi.Items.Add(createTreeViewItem(dirs[i2]));
                        }
                    } catch (Exception) { }
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// EventHandler that expands the selected item, if it isn't expanded yet.
        /// </summary>
        /// <param name="sender">TreeViewItem, which is selected.</param>
        /// <param name="e">no matter.</param>
        private void tvi_Selected(object sender, RoutedEventArgs e) {
            // Selecting an item that has not been expanded expands it, which loads its subfolders.
            // Items that are already expanded or hold more than one child are left as they are.
            TreeViewItem tvi = e.OriginalSource as TreeViewItem;
            if (tvi.Items.Count > 1 || tvi.IsExpanded) {

            } else tvi.IsExpanded = true;
            e.Handled = true;
        }

        /// <summary>
        /// Nimmt sich den Computer-TreeViewItem raus und trägt seinen Unterordner ein, also die ganzen Festplatten.
        /// </summary>
        /// <param name="sender">hat keine Bedeutung.</param>
        /// <param name="e">hat keine Bedeutung.</param>
        private void computer_Expanded(object sender, RoutedEventArgs e) {
            TreeViewItem tvi = getTreeViewItem((TreeViewItem)treeViewFolders.Items[0],TextForComputer);
            //das Platzhalter-Item für das + wird wieder gelöscht.
            if (tvi.Items.Count <= 1 && tvi.IsExpanded) {
                tvi.Items.Clear();
                //Computer zeigt alle Festplatten an.
                string[] dirs = System.IO.Directory.GetLogicalDrives();
                //jedes Laufwerk wird in Treeview gestoßen
                for (int i2 = 0; i2 < dirs.Length; i2++) {
                    // Each drive root such as "C:\" is filtered like a folder. A drive that cannot
                    // be read, for example one that is not ready, throws here and is skipped.
                    try {
                        if (checkBoxEmptyFolders.IsChecked != true) {
                            if (!folderIsEmpty(dirs[i2]) && (checkBoxHiddenFolders.IsChecked == true || !folderIsHidden(dirs[i2]))) {
                                //für den aktuellen Ordner wird jeder Ordner innerhalb des Ordners in den TreeView eingetragen
                                tvi.Items.Add(createTreeViewItem(dirs[i2]));
                            }
                        } else if (checkBoxHiddenFolders.IsChecked != true) {
                            if (!folderIsHidden(dirs[i2])) {
                                //für den aktuellen Ordner wird jeder Ordner innerhalb des Ordners in den TreeView eingetragen
                                tvi.Items.Add(createTreeViewItem(dirs[i2]));
                            }
                        } else {//wenn beides an ist, müssen diese auch angezeigt werden
                            tvi.Items.Add(createTreeViewItem(dirs[i2]));
                        }
                    } catch(Exception) { }
                }
            }

            //es soll nichts weiter passieren
            e.Handled = true;
        }

        /// <summary>
        /// Lädt den Inhalt vom Windows-Desktop in den Treeview.
        /// 
        /// Setzt Header und Path des Desktop-TreeViewItems.
        /// Die Eigenen Dateien werden am Desktop eingetragen.
        /// Erzeugt ein neues TreeViewItem für Computer mit Handler und trägt es am Desktop ein.
        /// </summary>
        /// <param name="tvi">der zu ladene Desktop-TreeViewItem.</param>
        private void loadDesktop(TreeViewItem tvi) {
            // The header is the last segment of the desktop path, as for any other folder.
            tvi.Header = SpecialFolders(ESpecialFolders.Desktop).Remove(0, SpecialFolders(ESpecialFolders.Desktop).LastIndexOf("\\") + 1);
            tvi.ToolTip = SpecialFolders(ESpecialFolders.Desktop);
            // Documents is added first and Computer second, before loadDirectories adds the
            // desktop's own subfolders.
            tvi.Items.Add(createTreeViewItem(Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            
            //Erzeugt einen Computer-Knoten
            TreeViewItem newComputer = new TreeViewItem();
            newComputer.Header = TextForComputer;
            newComputer.Expanded += new RoutedEventHandler(computer_Expanded);
            newComputer.Selected += new RoutedEventHandler(tvi_Selected);
            // The placeholder is a plain string, not a TreeViewItem. The node must therefore be
            // expanded, which clears it in computer_Expanded, before getTreeViewItem casts its
            // children.
            newComputer.Items.Add("");//Platzhalter für das +
            tvi.Items.Add(newComputer);
        }

        /// <summary>
        /// Zeigt das Fenster modal an. Wird von showDialog aufgerufen.
        /// </summary>
        /// <returns>Das Ergebnis von Window.ShowDialog.</returns>
        private new bool? ShowDialog() {
            // This is called only from showDialog, after the tree has been built.
            return base.ShowDialog();
        }

        /// <summary>
        /// Checkt, ob der selectedPath Teil des InitialPaths ist. Nur so ist folgender Ablauf realisierbar.
        /// </summary>
        /// <returns>Bool, ob der selectedPath im InitialPath liegt, ja oder nein.</returns>
        private bool selectedPathIsInInitialpath() {
            // With the desktop as start every path is accepted, since all drives are reachable
            // through the Computer node. Otherwise the segments are compared in order and
            // case-sensitively. With InitialPath "D:\Work", "D:\Work\A" passes, while
            // "D:\Workshop" and "D:\work\A" fail.
            if(InitialPath != SpecialFolders(ESpecialFolders.Desktop)) {
                string[] initpath = InitialPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                string[] selpath = SelectedPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < initpath.Length; i++) {
                    if (i >= selpath.Length || selpath[i] != initpath[i])
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sucht im TreeView des Dialogs den selektierten Ordner. Und lädt dort, wo er dann ist, die Unterordner
        /// </summary>
        private void selectPath() {
            if (SelectedPath != "" && SelectedPath != InitialPath) {
                string[] path = SelectedPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                TreeViewItem tvi = (TreeViewItem)treeViewFolders.Items[0];

                //Startindex im Path; beim Start am Desktop wird über den Computer-Knoten gesucht.
                int x = 0;
                if (InitialPath != SpecialFolders(ESpecialFolders.Desktop)) {
                    string[] split = InitialPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    x = split.Length;
                } else {
                    // From the desktop the walk starts at the Computer node. path[0] is a drive
                    // name such as "C:", which matches the header of that drive's node.
                    tvi = getTreeViewItem(tvi, TextForComputer);
                    tvi.IsSelected = true;
                    tvi.IsExpanded = true;
                }

                //selektiert und klappt nacheinander die Ordner auf, deren Namen im Path vorkommen.
                for (int i = x; i < path.Length; i++) {
                    // Each item is expanded before the next segment is looked up, because
                    // expanding is what loads its children.
                    tvi = getTreeViewItem(tvi, path[i]);
                    tvi.IsSelected = true;
                    tvi.IsExpanded = true;
                }
                //der Button NewFolder wird aktiviert.
                buttonNewFolder.IsEnabled = true;
            } else {
                // Selecting the root itself needs no walk.
                if (SelectedPath == InitialPath) {
                    TreeViewItem tvi = (TreeViewItem)treeViewFolders.Items[0];
                    tvi.IsSelected = true;
                    tvi.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Sucht im Treeview das TreeViewItem mit dem übergebenen Namen.
        /// </summary>
        /// <param name="actual">TreeViewItem der Übergeordnet ist.</param>
        /// <param name="subItemName">Der Name vom Ordner, der im übergeordneten TreeViewItem enthalten sein soll.</param>
        /// <returns>TreeViewItem</returns>
        private TreeViewItem getTreeViewItem(TreeViewItem actual, string subItemName) {

            // This compares the displayed header exactly and returns the first match, or null when
            // no child has that name. Every child must be a TreeViewItem, or the cast throws.
            for (int i = 0; i < actual.Items.Count; i++)
                if (((TreeViewItem)actual.Items[i]).Header.ToString() == subItemName)
                    return (TreeViewItem)actual.Items[i];
            
            return null;
        }

        /// <summary>
        /// Ermittelt die Tiefe des Ordners ausgehend vom InitialPath.
        /// </summary>
        /// <param name="path">Path von Ordner.</param>
        /// <returns>Tiefe des Ordners.</returns>
        private int getDepth(string path) {
            // Depth counts the start folder as 1. With InitialPath "D:\Work",
            // getNumberOfDirectories gives 2, so "D:\Work" is 2 - 2 + 1 = 1 and "D:\Work\A" is
            // 3 - 2 + 1 = 2. With TreeDepth 2 the root can expand but its children cannot.
            int depth = getNumberOfDirectories(path);
            if (InitialPath == SpecialFolders(ESpecialFolders.Desktop)) {
                // For a desktop start, a path containing the desktop path counts the segments
                // below it, so the desktop is 0 and its direct subfolder 1. Contains is a
                // substring test.
                if (path.Contains(SpecialFolders(ESpecialFolders.Desktop)))
                    depth -= getNumberOfDirectories(SpecialFolders(ESpecialFolders.Desktop));
                else if (path.Contains(SpecialFolders(ESpecialFolders.Documents))) {
                    // Documents itself gets 1. A folder under it gets its segment count below
                    // Documents plus 2, so a direct subfolder of Documents is 3.
                    depth -= getNumberOfDirectories(SpecialFolders(ESpecialFolders.Documents));
                    if (path == SpecialFolders(ESpecialFolders.Documents))
                        depth++;
                    else depth += 2;
                } else {
                    if (path.Length == 3) depth = 3;
                    else depth += 2;
                }
            } else {
                depth -= getNumberOfDirectories(InitialPath);
                depth++;
            }
            return depth;
        }

        /// <summary>
        /// Ist vom EventType SelectedItemChanged. Setzt SelectedPath auf den Pfad des ausgewählten TreeViewItems.
        /// Wird ein TreeViewItem mit Pfad ausgewählt, soll eine neuer Ordner erstellt werden können.
        /// Darum "enable" er den "New Folder"-Button.
        /// </summary>
        /// <param name="sender">der TreeView.</param>
        /// <param name="e">Event arguments. In der GUI der treeView deklariert.</param>
        private void treeViewFolders_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            try {
                // A node without a ToolTip (Computer), or no selection at all as after
                // Items.Clear, throws here and disables New Folder. Any node with a path enables
                // it.
                SelectedPath = ((TreeViewItem)treeViewFolders.SelectedItem).ToolTip.ToString();
                buttonNewFolder.IsEnabled = true;
            } catch (Exception) {
                buttonNewFolder.IsEnabled = false;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Der Button soll einen neuen Ordner im TreeView erstellen. Der Buttonname "NewFolder" ist aus der GUI zu entnehmen.
        /// 
        /// Es öffnet sich der Dialog für den neuen Namen. Wird er bestätigt, wird der Ordner im SelectedPath angelegt,
        /// der TreeView neu geladen und der neue Ordner selektiert.
        /// </summary>
        /// <param name="sender">Button oder MenuItem.</param>
        /// <param name="e">no matter.</param>
        private void buttonNewFolder_Click(object sender, RoutedEventArgs e) {
            NewFolder nf = new NewFolder();
            if (nf.showDialog() == EDialogResult.OK) {
                try {
                    // The folder is created inside SelectedPath. Right-clicking a node has already
                    // set that path through selection, and this handler also serves the New Folder
                    // context menu item.
                    System.IO.Directory.CreateDirectory(SelectedPath + "\\" + nf.FolderName);
                    reloadFolder(SelectedPath, nf.FolderName);

                } catch (System.IO.IOException ioex) {
                    throw ioex;
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Die Methode soll helfen den TreeView zu aktualisieren.
        /// 
        /// Der neue Ordner wird selektiert. Man muss sich nicht mehr im TreeView
        /// zum Ordner durchklicken, um den Unterordner anzulegen.
        /// </summary>
        /// <param name="path">ist der Pfad, in den hineingeklickt wird, nicht der neue Ordner, sondern in den man klickt.</param>
        /// <param name="newFolder">ist der neue Ordnername.</param>
        private void reloadFolder(string path, string newFolder) {
            //alle Items im TreeView werden gelöscht
            treeViewFolders.Items.Clear();
            //wenn man in initialPath reingeklickt hat, muss der TreeView initialisiert werden.
            if (path == InitialPath)
                loadFolders(""); 
            else {
                // The tree is rebuilt from InitialPath, and the walk below then finds the node
                // whose subfolders changed.
                loadFolders("");
                string[] selPath = SelectedPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                TreeViewItem tvi = (TreeViewItem)treeViewFolders.Items[0];

                int x = 0;
                if (InitialPath != SpecialFolders(ESpecialFolders.Desktop)) {
                    string[] split = InitialPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    x = split.Length;
                } else
                    tvi = getTreeViewItem(tvi, TextForComputer);

                for (int i = x; i < selPath.Length; i++)
                    tvi = getTreeViewItem(tvi, selPath[i]);

                //Löschen aller eventuell doppelten Items im letzten Item
                tvi.Items.Clear();

                tvi.IsSelected = true;
                // The children were just cleared, and the item is collapsed and expanded again so
                // that Expanded fires on an empty item. tvi_Expanded then reads the folder afresh,
                // which picks up a created, renamed or deleted subfolder.
                tvi.IsExpanded = false;
                tvi.IsExpanded = true;
                    
                buttonNewFolder.IsEnabled = true;
            }
            //der SelectedPath wird auf den neuen Ordner gesetzt, falls er es nicht schon ist.
            if (SelectedPath != newFolder)
                SelectedPath = path + "\\" + newFolder;
            //der gerade angelegte Folder wird selektiert, muss man nicht per TreeViewItem herumklicken.
            selectPath();
        }

        /// <summary>
        /// Die Methode guckt nach, ob der geöffnete Ordner Ordner und Dateien enthält.
        /// 
        /// No further explanation needed.
        /// </summary>
        /// <param name="path">gibt den Pfad an, in dem es Ordner und Dateien gibt.</param>
        /// <returns>true, wenn der Ordner weder Ordner noch Dateien enthält, sonst false.</returns>
        private bool folderIsEmpty(string path) {
            // Empty means no subfolders and no files. An unreadable folder throws here; the
            // callers catch it and leave the folder out.
            if (System.IO.Directory.GetDirectories(path).Length > 0)
                return false;
            else {
                if (System.IO.Directory.GetFiles(path).Length > 0)
                    return false;
                else return true;
            }
        }

        /// <summary>
        /// Zählt die durch "\" getrennten Teile des Pfades.
        /// Setzt den übergebene Pfad in ein Array und guckt nach der Anzahl der Felder im Array.
        /// Für die Abfrage von Depth.
        /// </summary>
        /// <param name="path">path von den Folder, die überprüft werden sollen</param>
        /// <returns>Anzahl der durch "\" getrennten Teile im Pfad.</returns>
        private int getNumberOfDirectories(string path) {
            // This counts the parts split at backslashes. "D:\Work\A" gives 3, and "C:\" gives 2
            // because of the empty part after the trailing backslash.
            return path.Split('\\').Length;
        }

        /// <summary>
        /// Lädt den TreeView neu, sobald die CheckBox für leere Ordner checked wird und vorher nicht checked war.
        /// </summary>
        /// <param name="sender">no matter.</param>
        /// <param name="e">no matter.</param>
        private void checkBoxEmptyFolders_Checked(object sender, RoutedEventArgs e) {
            if (!lastValueOfEmptyFolders)
                checkedChanged();
            lastValueOfEmptyFolders = true;
            e.Handled = true;
        }

        private void checkedChanged() {
            treeViewFolders.Items.Clear();
            // Passing SelectedPath as the new-folder name keeps SelectedPath as it is, so the
            // current selection is restored after the full reload.
            reloadFolder(InitialPath, SelectedPath);
        }
        
        /// <summary>
        /// Lädt den TreeView neu, sobald die CheckBox für leere Ordner unchecked wird und vorher checked war.
        /// </summary>
        private void checkBoxEmptyFolders_Unchecked(object sender, RoutedEventArgs e) {
            if(lastValueOfEmptyFolders)
                checkedChanged();
            lastValueOfEmptyFolders = false;
            e.Handled = true;
        }

        private void checkBoxHiddenFolders_Checked(object sender, RoutedEventArgs e) {
            if(!lastValueOfHiddenFolders)
                checkedChanged();
            lastValueOfHiddenFolders = true;
            e.Handled = true;
        }

        private void checkBoxHiddenFolders_Unchecked(object sender, RoutedEventArgs e) {
            if(lastValueOfHiddenFolders)
                checkedChanged();
            lastValueOfHiddenFolders = false;
            e.Handled = true;
        }

        /// <summary>
        /// Prüft über DirectoryInfo, ob der Ordner das Attribut Hidden hat.
        /// </summary>
        /// <param name="path">der Pfad vom Ordner als String</param>
        /// <returns>ob es das Attribut Hidden hat oder nicht</returns>
        private bool folderIsHidden(string path) {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
            // Attributes.ToString lists the set flags by name, for example "Hidden, Directory", so
            // the test is true whenever the Hidden flag is set.
            if (di.Attributes.ToString().Contains(System.IO.FileAttributes.Hidden.ToString()))
                return true;
            else return false;
        }

        /// <summary>
        /// Erstellt das ContextMenu für die TreeViewItems. Durch diese Methode kann das
        /// ContextMenu variieren.
        /// 
        /// Laufwerke bekommen nur "New Folder", Ordner zusätzlich "Rename" und "Delete".
        /// </summary>
        /// <param name="drive">gibt an, ob es ein Laufwerk ist</param>
        /// <returns>ContextMenu, je nachdem wie man es benutzt. ;-) </returns>
        private ContextMenu createContextMenu(bool drive = false) {
            ContextMenu cm = new ContextMenu();
            //das was immer im TreeViewItem erscheint, egal ob Drive oder Folder
            MenuItem mi = new MenuItem();
            // Menu texts are read when the menu is built, so changing a TextFor property only
            // reaches items created afterwards.
            mi.Header = TextForNewFolder;
            mi.Click += new RoutedEventHandler(buttonNewFolder_Click);
            cm.Items.Add(mi);
            //das, was nur in einen Folder auftauchen soll
            if (!drive) {
                //Rename
                mi = new MenuItem();
                mi.Header = TextForRename;
                mi.Click += new RoutedEventHandler(rename_Click);
                cm.Items.Add(mi);
                //Delete
                mi = new MenuItem();
                mi.Header = TextForDelete;
                mi.Click += new RoutedEventHandler(delete_Click);
                cm.Items.Add(mi);
            }
            return cm;
        }

        /// <summary>
        /// Selektiert das TreeViewItem beim rechten Mausklick, damit das ContextMenu
        /// auf dem richtigen Ordner arbeitet.
        /// </summary>
        private void treeViewItems_MouseRightButtonDown(object sender, MouseButtonEventArgs e) {
            //Daten die man braucht
            TreeViewItem tvi = (TreeViewItem) sender;
            // Handled stops the event from bubbling to parent items, which carry the same handler
            // and would otherwise select themselves instead.
            tvi.IsSelected = true;
            e.Handled = true;
        }

        /// <summary>
        /// Öffnet einen Dialog zur Eingabe des Namens vom Ordner. Sobald das Dialog bestätigt wird, wird in aktualisiert.
        /// </summary>
        /// <param name="sender">MenuItem, der ausgelöste Event</param>
        /// <param name="e">no matter</param>
        private void rename_Click(object sender, RoutedEventArgs e) {
            //ich brauche den Namen und den Path des selektierten TreeViewItem
            Renamer r = new Renamer();
            TreeViewItem tvi = (TreeViewItem) treeViewFolders.SelectedItem;
            
            // The rename dialog is prefilled with the current folder name.
            if (r.showDialog(tvi.Header.ToString()) == EDialogResult.OK) {
                try {
                    if (System.IO.Directory.Exists(SelectedPath.Remove(SelectedPath.LastIndexOf('\\')) + "\\" + r.FolderName)) {
                        throw new Exception("There is an Folder with this name in this directory!");
                    }
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(tvi.ToolTip.ToString());
                    // This replaces the last segment: "D:\Work\Old" renamed to "New" becomes
                    // "D:\Work\New".
                    SelectedPath = SelectedPath.Remove(SelectedPath.LastIndexOf('\\')) + "\\" + r.FolderName;
                    di.MoveTo(SelectedPath);
                    
                    // The tree is reloaded from the parent so the folder is found and selected
                    // under its new name.
                    reloadFolder(System.IO.Directory.GetParent(SelectedPath).FullName, r.FolderName);

                } catch (System.IO.IOException ioex) {
                    throw ioex;
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Löscht den Folder der im TreeView selektiert ist mit Sicherheitsabfrage.
        /// </summary>
        /// <param name="sender">wird von TreeViewItem.ContextMenu ausgelöst</param>
        /// <param name="e">no matter</param>
        private void delete_Click(object sender, RoutedEventArgs e) {
            Delete d = new Delete();
            TreeViewItem tvi = (TreeViewItem)treeViewFolders.SelectedItem;
            
            if (d.showDialog() == EDialogResult.OK) {
                try {
                    // The folder is deleted together with its files and subfolders.
                    System.IO.Directory.Delete(tvi.ToolTip.ToString(), true);
                    // Selection moves to the parent. Passing that same path as newFolder keeps it
                    // selected after the reload.
                    SelectedPath = System.IO.Directory.GetParent(SelectedPath).FullName;
                    if (SelectedPath == InitialPath)
                        loadFolders("");
                    else reloadFolder(System.IO.Path.GetDirectoryName(SelectedPath), SelectedPath);
                    
                } catch (System.IO.IOException ioex) {
                    throw ioex;
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Gibt den Pfad des übergebenen Special Folders zurück.
        /// </summary>
        /// <param name="folder">Ist das Enum in FolderBrowseDialog deklariert</param>
        /// <returns>Den Pfad des Special Folders.</returns>
        public string SpecialFolders(ESpecialFolders folder) {
            // This indexes the list filled in the constructor, so the enum order must match those
            // slots.
            return specialFolders[(int) folder];
        }

        /// <summary>
        /// Shows the FolderBrowseDialog. Set SelectedPath after creating a dialog.
        /// If SelectedPath is not part of InitialPath, an exception occurs. :-D
        /// Just if SelectedPath is set after showDialog - otherwise no problems will occurs.
        /// </summary>
        /// <returns><c>EDialogResult.None</c> or <c>EDialogResult.OK</c>. depends if cancel or ok pressed.</returns>
        /// <param name="initialPath">The passed initial path, if none, InitialPath is choosen.</param>
        public EDialogResult showDialog(string initialPath = "") {
            // The tree is built before the window is shown, so failed path checks throw to the
            // caller and no window opens.
            loadFolders(initialPath);
            treeViewFolders.Focus();
            ShowDialog();
            // This is the class's own EDialogResult property, which hides Window.DialogResult. It
            // holds whatever a DialogButton last set, or its previous value if the window closed
            // some other way.
            return DialogResult;
        }

        /// <summary>
        /// Sets the content of the new folder button. You can set pictures, text, or even stack panels.
        /// </summary>
        /// <value>The button new folder content.</value>
        public object ButtonNewFolderContent {
            set { buttonNewFolder.Content = value; }
        }

        /// <summary>
        /// Sets the button oK content.
        /// </summary>
        /// <value>The button oK content.</value>
        public object ButtonOKContent {
            set { buttonOK.Content = value; }
        }

        /// <summary>
        /// Sets the button cancel content.
        /// </summary>
        /// <value>The button cancel content.</value>
        public object ButtonCancelContent {
            set { buttonCancel.Content = value; }
        }

        /// <summary>
        /// Sets the check box empty folders content.
        /// </summary>
        /// <value>The check box empty folders content.</value>
        public object CheckBoxEmptyFoldersContent {
            set { checkBoxEmptyFolders.Content = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show empty folders].
        /// </summary>
        /// <value><c>null</c> if the checkbox contains no value.</value>
        public bool? ShowEmptyFolders {
            get { return checkBoxEmptyFolders.IsChecked; }
            // Setting a different value raises Checked or Unchecked, which rebuilds the tree
            // through checkedChanged.
            set { checkBoxEmptyFolders.IsChecked = value; }
        }

        /// <summary>
        /// Sets the check box hidden folders content.
        /// </summary>
        /// <value>The check box hidden folders content.</value>
        public object CheckBoxHiddenFoldersContent {
            set { checkBoxHiddenFolders.Content = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show hidden folders].
        /// </summary>
        /// <value><c>null</c> if the checkbox contains no value.</value>
        public bool? ShowHiddenFolders {
            get { return checkBoxHiddenFolders.IsChecked; }
            set { checkBoxHiddenFolders.IsChecked = value; }
        }

        /// <summary>
        /// Verfügbare Special Folder bzw. die vom Dialog zurückgeben werden.
        /// </summary>
        public enum ESpecialFolders { Desktop, Documents, Pictures, Videos, Computer, Music, StartMenu, ProgramFiles, programFilesX86 };
        
        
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
            System.Uri resourceLocater = new System.Uri("/WPF Dialogs;component/dialogs/folderbrowsedialog.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.buttonOK = ((WPF_Dialogs.Custom_Controls.DialogButton)(target));
            return;
            case 2:
            this.buttonCancel = ((WPF_Dialogs.Custom_Controls.DialogButton)(target));
            return;
            case 3:
            this.canvas1 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 4:
            this.treeViewFolders = ((System.Windows.Controls.TreeView)(target));
            
            #line 89 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
            this.treeViewFolders.SelectedItemChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.treeViewFolders_SelectedItemChanged);
            
            #line default
            #line hidden
            return;
            case 5:
            this.buttonNewFolder = ((System.Windows.Controls.Button)(target));
            
            #line 91 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
            this.buttonNewFolder.Click += new System.Windows.RoutedEventHandler(this.buttonNewFolder_Click);
            
            #line default
            #line hidden
            return;
            case 6:
            this.checkBoxEmptyFolders = ((System.Windows.Controls.CheckBox)(target));
            
            #line 103 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
            this.checkBoxEmptyFolders.Checked += new System.Windows.RoutedEventHandler(this.checkBoxEmptyFolders_Checked);
            
            #line default
            #line hidden
            
            #line 104 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
            this.checkBoxEmptyFolders.Unchecked += new System.Windows.RoutedEventHandler(this.checkBoxEmptyFolders_Unchecked);
            
            #line default
            #line hidden
            return;
            case 7:
            this.checkBoxHiddenFolders = ((System.Windows.Controls.CheckBox)(target));
            
            #line 107 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
            this.checkBoxHiddenFolders.Checked += new System.Windows.RoutedEventHandler(this.checkBoxHiddenFolders_Checked);
            
            #line default
            #line hidden
            
            #line 108 "..\..\..\Dialogs\FolderBrowseDialog.xaml"
            this.checkBoxHiddenFolders.Unchecked += new System.Windows.RoutedEventHandler(this.checkBoxHiddenFolders_Unchecked);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
