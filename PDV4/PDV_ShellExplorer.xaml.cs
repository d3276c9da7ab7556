/*
 * Hosts a WinForms shell folder browser inside a control and exposes it through string properties
 * and folder-selection methods. The browser is only reached after PDV_LayoutInit finds it in the
 * WindowsFormsHost named xHost. Until then P_Browser is null, so the ShowLines and enabled
 * settings only reach the browser after that call, and the selection and query methods need that
 * call to have run. Each change of selected folder in the browser is reported outward as a tagged
 * text message carrying the new path.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Forms.Integration;

using PDV4;
namespace PDV4
{
    /// <summary>
    /// Description : User control PDV_ShellExplorer
    /// </summary>
    public partial class PDV_ShellExplorer : PTBUserControl
    {
        //----------------------------------------------------------------------------------------------------------------------------------
        //-- Propriétés
        //----------------------------------------------------------------------------------------------------------------------------------                
        public static readonly DependencyProperty P_ShowLinesProperty = DependencyProperty.Register
        ("P_ShowLines", typeof(bool), typeof(PDV_ShellExplorer), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Set only by PDV_LayoutInit from the child of the xHost host; it stays null before that
        /// call.
        /// </summary>
        private PDV4_ShellExplorer.Browser P_Browser { get; set; }

        /// <summary>
        /// Stored as a dependency property that defaults to false. It is also mirrored onto the
        /// browser's folder view when the browser exists.
        /// </summary>
        public bool P_ShowLines
        {
            get { return (bool)GetValue(P_ShowLinesProperty); }

            set
            {
                // WPF bindings and styles write the dependency property directly without running
                // this setter, so only assignments through this property reach the folder view.
                SetValue(P_ShowLinesProperty, value);

                // A value set while P_Browser is still null is only kept in the dependency
                // property.
                if (P_Browser != null)
                {
                    P_Browser.FolderView.ShowLines = value;                    
                }
            }
        }
        //----------------------------------------------------------------------------------------------------------------------------------
        //-- Constructeur
        //----------------------------------------------------------------------------------------------------------------------------------
        public PDV_ShellExplorer()
        {
            // Init des composants visuels graphiques
            this.InitializeComponent();

            SetTabStopCtrl(new Control[] { this.xMe });

            // Valeurs par défaut :            
            P_Layout = "STANDARD";
        }

        //----------------------------------------------------------------------------------------------------------------------------------
        //-- Méthodes
        //----------------------------------------------------------------------------------------------------------------------------------
        public override void PDV_LayoutInit()
        {                        
            // The base layout setup runs first, before the hosted browser is looked up.
            base.PDV_LayoutInit();            

            // Nothing is wired up when no host named xHost is found, so P_Browser stays null.
            WindowsFormsHost host = PTBTools.FindChildWindowsFormsHost(this, "xHost");

            if (host != null)
            {
                                                
                // The host's child is expected to be the shell browser; the as-cast gives null for
                // any other child type.
                P_Browser = host.Child as PDV4_ShellExplorer.Browser;
                // Subscribing here is what makes folder changes reach
                // P_Browser_SelectedFolderChanged and be reported outward.
                P_Browser.SelectedFolderChanged += new PDV4_ShellExplorer.SelectedFolderChangedEventHandler(P_Browser_SelectedFolderChanged);
                
                // The browser starts at the desktop, with plus/minus buttons and root lines shown
                // in its folder view.
                P_Browser.StartUpDirectory = PDV4_ShellExplorer.SpecialFolders.Desktop;
                P_Browser.FolderView.ShowPlusMinus = true;
                P_Browser.FolderView.ShowRootLines = true;                
            }
        }

        public override void PDV_SetProperty(string sName, string sValue)
        {
            // Property names are compared in lower case, so "ShowLines" and "showlines" both
            // match.
            switch (sName.ToLower())
            {
                case "showlines":
                    // Goes through P_ShowLines so that the value is both stored and pushed to the
                    // folder view.
                    P_ShowLines = PTBConverter.StringToBool(sValue);
                    break;

                case "enabled":
                    if (P_Browser != null)
                    {
                        // Enabled is applied to the folder view and then also passed to the base
                        // class, so both levels see the setting.
                        P_Browser.FolderView.Enabled = PTBConverter.StringToBool(sValue);                        
                    }
                    base.PDV_SetProperty(sName, sValue);
                    break;

                default:
                    // Any other name is handled entirely by the base class.
                    base.PDV_SetProperty(sName, sValue);
                    break;
            }
        }

        public override string PDV_GetProperty(string sProperty)
        {
            // Only showlines is answered here; every other name is passed to the base class.
            switch (sProperty.ToLower())
            {

                case "showlines":
                    return PTBConverter.BoolToString(P_ShowLines);

                default:
                    return base.PDV_GetProperty(sProperty);
            }
        }

        public string PDV_GetSelectedFolder()
        {
            // Returns the FullPath of the browser's selected node.
            return P_Browser.SelectedNode.FullPath;
        }

        public void PDV_SelectFolder(string path, bool expand)
        {
            // The expand flag is passed unchanged to the browser's SelectPath.
            P_Browser.SelectPath(path, expand);
        }

        public void PDV_SelectSpecialFolder(string name, bool expand)
        {
            // Maps a lower-cased special folder name to the matching SpecialFolders member and
            // selects it. For example, "MyDocuments" and "mydocuments" both select
            // SpecialFolders.MyDocuments.
            switch (name.ToLower())
            {
                case "userprofiles":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.UserProfiles, expand);
                    break;

                case "desktopdir_all":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.DesktopDir_All, expand);
                    break;

                case "applicationdata_all":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.ApplicationData_All, expand);
                    break;

                case "mydocuments_all":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyDocuments_All, expand);
                    break;

                case "myfavorites_all":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyFavorites_All, expand);
                    break;

                case "mymusic_all":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyMusic_All, expand);
                    break;

                case "mypictures_all":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyPictures_All, expand);
                    break;

                case "startmenu_all":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.StartMenu_All, expand);
                    break;

                case "myvideos_all":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyVideos_All, expand);
                    break;

                case "desktop":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.Desktop, expand);
                    break;

                // The case text is spelled exactly like the SpecialFolders member it selects.
                case "dekstopdir":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.DekstopDir, expand);
                    break;

                case "mycomputer":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyComputer, expand);
                    break;

                case "myfavorites":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyFavorites, expand);
                    break;

                case "applicationdata":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.ApplicationData, expand);
                    break;

                case "mydocuments":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyDocuments, expand);
                    break;

                case "mymusic":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyMusic, expand);
                    break;

                case "mypictures":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyPictures, expand);
                    break;

                case "myvideos":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyVideos, expand);
                    break;

                case "mynetworkplaces":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyNetworkPlaces, expand);
                    break;

                case "mydocumentsdir":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.MyDocumentsDir, expand);
                    break;

                case "startmenu":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.StartMenu, expand);
                    break;

                case "controlpanel":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.ControlPanel, expand);
                    break;

                case "printers":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.Printers, expand);
                    break;

                case "programfiles":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.ProgramFiles, expand);
                    break;

                case "sendto":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.SendTo, expand);
                    break;

                case "system":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.System, expand);
                    break;

                case "windows":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.Windows, expand);
                    break;

                case "recyclebin":
                    P_Browser.SelectPath(PDV4_ShellExplorer.SpecialFolders.RecycleBin, expand);
                    break;


                default:
                    // An unknown name shows a message box and leaves the current selection as it
                    // was.
                    MessageBox.Show(name.ToLower() + " is not a special folder !");
                    break;
            }
        }

        private void P_Browser_SelectedFolderChanged(object sender, PDV4_ShellExplorer.SelectedFolderChangedEventArgs e)
        {
            // Sends the new folder path, as e.Path.ToString(), inside a Folder element after the
            // event name.
            PowerbuilderNotify("<Event>SelectedFolderChanged</Event>" +
                               "<Folder>" + (e.Path.ToString()) + "</Folder>");
        }

    }
}
