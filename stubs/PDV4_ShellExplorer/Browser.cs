// Stand-in for the outside WinForms shell folder-tree control that PDV4's PDV_ShellExplorer hosts (namespace
// PDV4_ShellExplorer), compiled into PDV4. A plain folder tree: one root (the start-up folder, or the drive
// list for "My Computer"-like folders), sub-folders loaded on expand, SelectPath opening the path, and
// SelectedFolderChanged raised with the selected folder's path. Virtual shell folders (control panel,
// printers, network, recycle bin) have no file-system path and show the drive list.
using System;
using System.IO;
using System.Windows.Forms;

namespace PDV4_ShellExplorer
{
    public enum SpecialFolders
    {
        Desktop, DekstopDir, MyComputer, MyFavorites, ApplicationData, MyDocuments, MyMusic, MyPictures, MyVideos,
        MyNetworkPlaces, MyDocumentsDir, StartMenu, ControlPanel, Printers, ProgramFiles, SendTo, System, Windows,
        RecycleBin, UserProfiles, DesktopDir_All, ApplicationData_All, MyDocuments_All, MyFavorites_All, MyMusic_All,
        MyPictures_All, StartMenu_All, MyVideos_All
    }

    public class SelectedFolderChangedEventArgs : EventArgs
    {
        public SelectedFolderChangedEventArgs(string path) { Path = path; }
        public string Path { get; private set; }
    }

    public delegate void SelectedFolderChangedEventHandler(object sender, SelectedFolderChangedEventArgs e);

    public class Browser : UserControl
    {
        private SpecialFolders startUpDirectory = SpecialFolders.Desktop;

        public Browser()
        {
            FolderView = new TreeView { Dock = DockStyle.Fill, HideSelection = false, PathSeparator = Path.DirectorySeparatorChar.ToString() };
            FolderView.BeforeExpand += (s, e) => LoadChildren(e.Node);
            FolderView.AfterSelect += (s, e) =>
            {
                if (SelectedFolderChanged != null) SelectedFolderChanged(this, new SelectedFolderChangedEventArgs(e.Node.FullPath));
            };
            Controls.Add(FolderView);
            ShowRoot(GetPath(startUpDirectory));
        }

        public event SelectedFolderChangedEventHandler SelectedFolderChanged;

        public TreeView FolderView { get; private set; }

        public TreeNode SelectedNode { get { return FolderView.SelectedNode; } }

        public SpecialFolders StartUpDirectory
        {
            get { return startUpDirectory; }
            set { startUpDirectory = value; ShowRoot(GetPath(value)); }
        }

        public void SelectPath(SpecialFolders folder, bool expand)
        {
            SelectPath(GetPath(folder), expand);
        }

        /// <summary>
        /// Opens the tree down to the path (re-rooting at the path's drive when it is outside the
        /// tree) and selects the deepest folder found.
        /// </summary>
        public void SelectPath(string path, bool expand)
        {
            if (path == "") { ShowRoot(""); return; }
            path = System.IO.Path.GetFullPath(path).TrimEnd(System.IO.Path.DirectorySeparatorChar);
            TreeNode node = FindNode(FolderView.Nodes, path);
            if (node == null)
            {
                ShowRoot("");
                node = FindNode(FolderView.Nodes, path);
            }
            if (node == null) return;
            FolderView.SelectedNode = node;
            if (expand) node.Expand();
        }

        private TreeNode FindNode(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                string nodePath = ((string)node.Tag).TrimEnd(System.IO.Path.DirectorySeparatorChar);
                if (string.Equals(nodePath, path, StringComparison.OrdinalIgnoreCase)) return node;
                if (path.StartsWith(nodePath + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    LoadChildren(node);
                    node.Expand();
                    return FindNode(node.Nodes, path) ?? node;
                }
            }
            return null;
        }

        /// <summary>
        /// One root node for a folder, or one per drive for "".
        /// </summary>
        private void ShowRoot(string path)
        {
            FolderView.Nodes.Clear();
            string[] roots = path == "" ? Directory.GetLogicalDrives() : new string[] { path };
            foreach (string root in roots)
            {
                // FullPath joins the node texts with the separator, so a root's text has no
                // trailing one ("C:", and "" for "/").
                TreeNode node = FolderView.Nodes.Add(root.TrimEnd(System.IO.Path.DirectorySeparatorChar));
                node.Tag = root;
                node.Nodes.Add("");
            }
        }

        /// <summary>
        /// Replaces the placeholder child (the one with no Tag) with the sub-folders the first time
        /// a node opens; each folder node's Tag is its full path.
        /// </summary>
        private void LoadChildren(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null) return;
            node.Nodes.Clear();
            try
            {
                foreach (string dir in Directory.GetDirectories((string)node.Tag))
                {
                    TreeNode child = node.Nodes.Add(System.IO.Path.GetFileName(dir));
                    child.Tag = dir;
                    child.Nodes.Add("");
                }
            }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
        }

        public static string GetPath(SpecialFolders folder)
        {
            switch (folder)
            {
                case SpecialFolders.Desktop: return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                case SpecialFolders.DekstopDir: return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                case SpecialFolders.MyFavorites: return Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
                case SpecialFolders.ApplicationData: return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                case SpecialFolders.MyDocuments: return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                case SpecialFolders.MyMusic: return Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                case SpecialFolders.MyPictures: return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                case SpecialFolders.MyVideos: return Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
                case SpecialFolders.MyDocumentsDir: return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                case SpecialFolders.StartMenu: return Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
                case SpecialFolders.ProgramFiles: return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                case SpecialFolders.SendTo: return Environment.GetFolderPath(Environment.SpecialFolder.SendTo);
                case SpecialFolders.System: return Environment.GetFolderPath(Environment.SpecialFolder.System);
                case SpecialFolders.Windows: return Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                case SpecialFolders.UserProfiles: return System.IO.Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
                case SpecialFolders.DesktopDir_All: return Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                case SpecialFolders.ApplicationData_All: return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                case SpecialFolders.MyDocuments_All: return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                case SpecialFolders.MyFavorites_All: return Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
                case SpecialFolders.MyMusic_All: return Environment.GetFolderPath(Environment.SpecialFolder.CommonMusic);
                case SpecialFolders.MyPictures_All: return Environment.GetFolderPath(Environment.SpecialFolder.CommonPictures);
                case SpecialFolders.StartMenu_All: return Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu);
                case SpecialFolders.MyVideos_All: return Environment.GetFolderPath(Environment.SpecialFolder.CommonVideos);
            }
            return "";
        }
    }
}
