/*
 * Exposes a FileSystemWatcher through the string property interface of PDV_NonVisual and reports
 * each change, creation, deletion or rename as an XML-like fragment passed to PowerbuilderNotify.
 * The constructor wires the four handlers once. The filter, subdirectory, path and watching
 * settings then go straight to the watcher, and "watching" maps to EnableRaisingEvents, so no
 * events arrive until it is set to true.
 */
using System;
using System.IO;
using System.Windows;

namespace PDV4
{
	public class PDV_FolderWatcher : PDV_NonVisual
	{
		public PDV_FolderWatcher()  : base()
		{
            P_FileSystemWatcher = new FileSystemWatcher();
            P_FileSystemWatcher.Changed += new FileSystemEventHandler(P_FileSystemWatcher_Changed);
            P_FileSystemWatcher.Created += new FileSystemEventHandler(P_FileSystemWatcher_Created);
            P_FileSystemWatcher.Deleted += new FileSystemEventHandler(P_FileSystemWatcher_Deleted);
            P_FileSystemWatcher.Renamed += new RenamedEventHandler(P_FileSystemWatcher_Renamed);
        }

        public FileSystemWatcher P_FileSystemWatcher
        {
            get;
            set;
        }

        public override string PDV_GetProperty(string sName)
        {
			// Reads come straight from the watcher, so they reflect its live state, and booleans
			// come back as true or false.
			switch (sName.ToLower())
			{
                   case "filter": return P_FileSystemWatcher.Filter;
                   case "includesubdirectories": return PTBConverter.BoolToString(P_FileSystemWatcher.IncludeSubdirectories);
                   case "path": return P_FileSystemWatcher.Path;
                   case "watching": return PTBConverter.BoolToString(P_FileSystemWatcher.EnableRaisingEvents);
			  default : return base.PDV_GetProperty(sName);
			}

		}

        public override void PDV_SetProperty(string sName, string sValue)
        {
			switch (sName.ToLower())
			{
                   case "filter": P_FileSystemWatcher.Filter = sValue; break;
                   case "includesubdirectories": P_FileSystemWatcher.IncludeSubdirectories = PTBConverter.StringToBool(sValue); break;
                   // A path that is not an existing directory is ignored and the previous path
                   // stays in effect. A usable path should be in place before watching is turned
                   // on.
                   case "path": if (!System.IO.Directory.Exists(sValue)) return; else P_FileSystemWatcher.Path = sValue; break;
                   // Any value other than true, yes or 1, in any case, turns watching off.
                   case "watching": P_FileSystemWatcher.EnableRaisingEvents = PTBConverter.StringToBool(sValue); break;
			    default : base.PDV_SetProperty(sName, sValue); break;
			}
		}
       
		public void PDV_Start()
		{
            // Both this method and PDV_Stop go through PDV_SetProperty, so they share the
            // "watching" case and its conversion.
            PDV_SetProperty("watching", "true");
		}

		public void PDV_Stop()
		{
            PDV_SetProperty("watching", "false");
		}

        //----------------------------------------------------------------------------------------
        private void P_FileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // ChangeType is written as the enum member's name, such as Changed. FullPath is the
            // watched path joined with Name, which is relative to that path.
            PowerbuilderNotify("<Event>Changed</Event>"
                        + "<ChangeType>" + e.ChangeType + "</ChangeType>"
                        + "<FullPath>" + e.FullPath + "</FullPath>"
                        + "<Name>" + e.Name + "</Name>");
        }

        private void P_FileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            PowerbuilderNotify("<Event>Created</Event>"
            + "<ChangeType>" + e.ChangeType + "</ChangeType>"
            + "<FullPath>" + e.FullPath + "</FullPath>"
            + "<Name>" + e.Name + "</Name>");
        }

        private void P_FileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            PowerbuilderNotify("<Event>Deleted</Event>"
           + "<ChangeType>" + e.ChangeType + "</ChangeType>"
           + "<FullPath>" + e.FullPath + "</FullPath>"
           + "<Name>" + e.Name + "</Name>");
        }

        private void P_FileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            // Rename fragments carry both the new and the old path and name. For example, renaming
            // a.txt to b.txt gives Name b.txt and OldName a.txt.
            PowerbuilderNotify("<Event>Renamed</Event>"
                       + "<ChangeType>" + e.ChangeType + "</ChangeType>"
                       + "<FullPath>" + e.FullPath + "</FullPath>"
                       + "<Name>" + e.Name + "</Name>"
                       + "<OldFullPath>" + e.OldFullPath + "</OldFullPath>"
                       + "<OldName>" + e.OldName + "</OldName>");
        }


    }
}
