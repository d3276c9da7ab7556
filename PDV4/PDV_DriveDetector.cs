/*
 * Watches Windows Management Instrumentation for logical disks being added, removed or changed,
 * and reports each handled change as a small XML-like fragment passed to the inherited
 * PowerbuilderNotify. The constructor builds one ManagementEventWatcher and attaches its handler,
 * but leaves it stopped. Within this class only the "watching" property starts or stops it,
 * whether set directly or through PDV_Start and PDV_Stop, and P_Watching mirrors that state. While
 * it runs, WMI calls the handler, which picks the tag to send from the event class and the disk's
 * DriveType.
 */
using System;
using System.Windows;
using System.Management;

namespace PDV4
{
	public class PDV_DriveDetector : PDV_NonVisual
	{
		public PDV_DriveDetector()  : base()
		{
          // Starting at false lets the first "watching" = true get past the no-change check in
          // PDV_SetProperty and actually start the watcher.
          P_Watching = false;

		try
		{
            // création de la requête
            WqlEventQuery query = new WqlEventQuery();
            // __InstanceOperationEvent is the WMI parent of creation, deletion and modification
            // events, so this one query delivers all three kinds, and the handler tells them apart
            // by class name.
            query.EventClassName = "__InstanceOperationEvent";
            // WMI polls for matching changes every 3 seconds, so a plug or unplug can be reported
            // up to that long after it happens.
            query.WithinInterval = new TimeSpan(0, 0, 3);
            // Restricting TargetInstance to Win32_LogicalDisk means the handler receives disks
            // carrying Name, DriveType and VolumeName.
            query.Condition = "TargetInstance ISA 'Win32_LogicalDisk'";

            P_Watcher  = new ManagementEventWatcher(query);
            P_Watcher.EventArrived += new EventArrivedEventHandler(P_Watcher_EventArrived);
		 }
  		 catch(Exception ex)
         {
         // On failure the message is only shown and construction carries on without a watcher.
         MessageBox.Show(ex.Message);
         }

		}

          
        public ManagementEventWatcher P_Watcher
        {
            get;
            set;
        }
        
        public bool P_Watching
        {
            get;
            set;
        }

        public override string PDV_GetProperty(string sName)
        {
			// Property names are matched case-insensitively, and any name other than "watching"
			// falls through to the base class.
			switch (sName.ToLower())
			{
                   case "watching": return PTBConverter.BoolToString(P_Watching);
			  default : return base.PDV_GetProperty(sName);
			}

		}

        public override void PDV_SetProperty(string sName, string sValue)
        {
			switch (sName.ToLower())
			{
                    case "watching":
                    // Returns early when the requested state equals the current one, so Start and
                    // Stop are each called only on a real transition.
                    if (P_Watching == PTBConverter.StringToBool(sValue)) return;
                    P_Watching = PTBConverter.StringToBool(sValue); 
                    if (P_Watching)
                       P_Watcher.Start();
                    else
                       P_Watcher.Stop();
					    break;
			    default : base.PDV_SetProperty(sName, sValue); break;
			}
		}

        
        //-------------------------------------------------------------
   	    string PDV_GetDriveLetterFromDisk(string name)
	    {
		    // Collects the letters of every logical disk on the given physical disk as a
		    // comma-terminated list. For example, two volumes give "C:,D:,", while a disk with no
		    // partitions or volumes gives an empty string.
		    string letters = "";
		    // Doubles backslashes and escapes quotes so a device ID such as \\.\PHYSICALDRIVE0 can
		    // sit inside the double-quoted WQL key, where it becomes \\\\.\\PHYSICALDRIVE0.
		    name = name.Replace("\\", "\\\\").Replace("\"", "\\\"");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ObjectQuery(
         "ASSOCIATORS OF {Win32_DiskDrive.DeviceID=\"" + name + "\"} WHERE AssocClass = Win32_DiskDriveToDiskPartition"));
            // The first hop goes from the physical disk to its partitions, and each partition's
            // DeviceID then feeds a second hop to the logical disks on that partition.
            foreach (ManagementObject dp in searcher.Get())
            {
            ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(new ObjectQuery(
         "ASSOCIATORS OF {Win32_DiskPartition.DeviceID=\"" + dp.Properties["DeviceID"].Value.ToString() + "\"} WHERE AssocClass = Win32_LogicalDiskToPartition"));
                foreach (ManagementObject lp in searcher2.Get())
                {
                letters = letters + lp.Properties["Name"].Value.ToString() + ",";
                }
            }
            return letters;
        }
        
        //-------------------------------------------------------------
		public void PDV_Start()
		{
            PDV_SetProperty("watching", "true");
		}

		public void PDV_Stop()
		{
            PDV_SetProperty("watching", "false");
		}


        //-------------------------------------------------------------
        private void P_Watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            // NewEvent is the WMI event itself. Its class name separates creation, deletion and
            // modification, while its TargetInstance holds the affected logical disk.
            ManagementBaseObject eventObj = e.NewEvent; 

            ManagementBaseObject mbo = eventObj.Properties["TargetInstance"].Value as ManagementBaseObject;            
            
             switch(eventObj.ClassPath.ClassName) 
             { 
               // DriveType is unboxed as UInt32, the type WMI gives it. Drive types other than
               // those listed in each inner switch produce no notification.
               case "__InstanceCreationEvent":
                // New drive inserted 
                switch((UInt32)mbo.Properties["DriveType"].Value) 
                { 
                  case 2:  // REMOVABLE
                       // A missing volume label is sent as the text NULL, so the fragment keeps
                       // its VolumeName element either way.
                       PowerbuilderNotify("<Event>USB:Plug</Event><Letter>" 
                                                  + mbo.Properties["Name"].Value.ToString() 
                                                  + "</Letter><VolumeName>" 
                                                  + (mbo.Properties["VolumeName"].Value == null ? "NULL" : mbo.Properties["VolumeName"].Value.ToString())
                                                  + "</VolumeName>");
                    break; 
                  case 3:  // HARDDRIVE
                       PowerbuilderNotify("<Event>LOCALDISK:Plug</Event><Letter>" 
                                                  + mbo.Properties["Name"].Value.ToString() 
                                                  + "</Letter><VolumeName>" 
                                                  + (mbo.Properties["VolumeName"].Value == null ? "NULL" : mbo.Properties["VolumeName"].Value.ToString())
                                                  + "</VolumeName>");
                    break; 
				  default: 
                    break;
                } 
                break; 
               case "__InstanceDeletionEvent": 
                // Existing drive removed 
                switch((UInt32)mbo.Properties["DriveType"].Value) 
                { 
                  case 2:  // REMOVABLE
                       // Uses the same fragment shape as insertion but with Unplug in the event
                       // name, filled from the instance that was removed.
                       PowerbuilderNotify("<Event>USB:Unplug</Event><Letter>" 
                                                  + mbo.Properties["Name"].Value.ToString() 
                                                  + "</Letter><VolumeName>" 
                                                  + (mbo.Properties["VolumeName"].Value == null ? "NULL" : mbo.Properties["VolumeName"].Value.ToString())
                                                  + "</VolumeName>");
                    break; 
                  case 3:  // HARDDRIVE
                       PowerbuilderNotify("<Event>LOCALDISK:Unplug</Event><Letter>" 
                                                  + mbo.Properties["Name"].Value.ToString() 
                                                  + "</Letter><VolumeName>" 
                                                  + (mbo.Properties["VolumeName"].Value == null ? "NULL" : mbo.Properties["VolumeName"].Value.ToString())
                                                  + "</VolumeName>");
                    break; 
				  default: 
						break;
				} 
                break; 
				// For modifications only optical drives are handled: a present label is read as
				// media inserted, and a null label as media ejected.
				case "__InstanceModificationEvent": 
                // Media changed in an existing drive
                switch((UInt32)mbo.Properties["DriveType"].Value) 
                { 
                  case 5:  // CDROM
				  {
				  string sEventCD = "<Event>CDROM:Ejected</Event><Letter>{0}</Letter><VolumeName>{1}</VolumeName>";
				  string sLetter  = mbo.Properties["Name"].Value.ToString();
				  string sName = (mbo.Properties["VolumeName"].Value == null ? "NULL" : mbo.Properties["VolumeName"].Value.ToString());

				// In the ejected branch the label is null, so the sEventCD template is filled with
				// the letter and the text NULL. Otherwise the actual label is sent with
				// CDROM:Inserted.
				if (mbo.Properties["VolumeName"].Value == null)
				   PowerbuilderNotify(String.Format(sEventCD, sLetter, sName));
				else
                     PowerbuilderNotify("<Event>CDROM:Inserted</Event><Letter>" 
                                                  + mbo.Properties["Name"].Value.ToString() 
                                                  + "</Letter><VolumeName>" 
                                                  + mbo.Properties["VolumeName"].Value.ToString()
                                                  + "</VolumeName>");
                    break; 
				 }

               default:
                  break;
				} 
                break; 

			 // Any other event class is shown in a message box instead of being reported.
			 default : MessageBox.Show(eventObj.ClassPath.ClassName); break;

             } 
        
        }


    }
}
