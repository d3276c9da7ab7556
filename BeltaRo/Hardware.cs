/*
 * Reads the computer's make and model, operating system, memory, processor and disk details
 * through WMI queries and stores them as formatted strings in the local settings. Each property
 * getter runs its own queries every time it is read and returns a new struct, and nothing is
 * cached between reads. SetSystemConfiguration reads these properties once per setting key, so
 * each key triggers fresh WMI calls. Memory and disk sizes are turned into space-grouped strings
 * by the two FormatThousands overloads before they are stored.
 */
using System;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using AppDataSettingsSpace;

namespace BeltaRo
{
    public class Hardware
    {
        public ComputerInfo CMP_Infos
        {
            get
            {
                ComputerInfo inf = new ComputerInfo();
                ManagementObjectSearcher searcher;
                WqlObjectQuery query;

                // Each instance returned overwrites the same fields, so if WMI returns several
                // instances the last one wins.
                query = new WqlObjectQuery("select * from Win32_ComputerSystem");
                searcher = new ManagementObjectSearcher(query);
                foreach (ManagementObject cmp_object in searcher.Get())
                {
                    inf.Brand = cmp_object["Manufacturer"].ToString();
                    inf.Model = cmp_object["Model"].ToString();
                    inf.Name = cmp_object["Name"].ToString();

                    inf.SystemType = cmp_object["SystemType"].ToString();
                    // Convert.ToString turns a null UserName into an empty string, unlike the
                    // ToString calls above.
                    inf.UserName = Convert.ToString(cmp_object["UserName"]);
                }

                // The serial number comes from a different WMI class, so it needs a second query.
                query = new WqlObjectQuery("select * from Win32_ComputerSystemProduct");
                searcher = new ManagementObjectSearcher(query);
                foreach (ManagementObject cmp_object in searcher.Get())
                    inf.SerialNumber = cmp_object["IdentifyingNumber"].ToString();

                return inf;
            }
        }
        public OsInfo OS_Infos
        {
            get
            {
                OsInfo os_inf = new OsInfo();
                ManagementObjectSearcher searcher;
                WqlObjectQuery query;

                query = new WqlObjectQuery("select * from win32_OperatingSystem");
                searcher = new ManagementObjectSearcher(query);
                foreach (ManagementObject os_object in searcher.Get())
                {
                    // The Name property holds several parts separated by '|'; only the first part
                    // is kept.
                    os_inf.OsName = os_object["Name"].ToString().Split('|')[0];
                    os_inf.OsVersion = os_object["Version"].ToString();
                    os_inf.Architecture = os_object["OSArchitecture"].ToString();
                    os_inf.SystemDrive = os_object["SystemDrive"].ToString();
                }
                
                // This is the full startup folder of the application, not only its drive letter.
                os_inf.WO_Drive = Application.StartupPath; 

                return os_inf;
            }
        }
        public MemoryInfo Memory_Infos
        {
            get
            {
                MemoryInfo mem_inf = new MemoryInfo();
                ManagementObjectSearcher searcher;
                WqlObjectQuery query;

                query = new WqlObjectQuery("select * from win32_OperatingSystem");
                searcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject os_object in searcher.Get())
                {
                    // Both WMI values are in kilobytes; the "Ko" suffix keeps that unit. The break
                    // keeps only the first instance.
                    mem_inf.TotalMemory = this.FormatThousands(os_object["TotalVisibleMemorySize"].ToString()) + " Ko";
                    mem_inf.LogicalMemory = this.FormatThousands(os_object["FreePhysicalMemory"].ToString()) + " Ko";   
                    break;
                }

                return mem_inf;
            }
        }
        /// <summary>
        /// Formatage d'une valeur avec séparateurs de milliers
        /// </summary>
        string FormatThousands(string Val)
        {
            // Convert.ToInt32 throws OverflowException above int.MaxValue. The custom format pads
            // to seven digits with literal spaces: 8388608 gives "8 388 608" and 512000 gives "0
            // 512 000".
            Val = (Convert.ToInt32(Val)).ToString("0 000 000");
            return Val;
        }
        /// <summary>
        /// Formatage d'une valeur avec séparateurs de milliers
        /// </summary>
        string FormatThousands(long Val)
        {
            // Values below one million use six digit places: 476 gives "000 476". From one million
            // upward the seven-place format is used, so 1500000 gives "1 500 000".
            string s = Val.ToString("000 000");
            if (Val >= 1000000) s = Val.ToString("0 000 000");
            return s;
        }
        /// <summary>
        /// Disque
        /// </summary>
        public DiskInfo Disk_Infos
        {
            get
            {
                DiskInfo infos = new DiskInfo();  

                // On on récupère le lecteur sur lequel est installé WO
                string drive = Application.StartupPath.Substring(0, 1);
                // Builds a WMI object path such as Win32_LogicalDisk.DeviceID="C:".
                ManagementObject disk = new ManagementObject("Win32_LogicalDisk.DeviceID=\"" + drive + ":\"");

                // Get loads the instance's properties, and it must run before FreeSpace and Size
                // are read.
                disk.Get();
                long LFreeSpace = long.Parse(disk["FreeSpace"].ToString());
                long LSize = long.Parse(disk["Size"].ToString());
                // The used space is computed in bytes before any conversion.
                long LUsedSpace = LSize - LFreeSpace;
                
                // On le transforme en Moctets pour le formatage
                infos.Size = this.FormatThousands(LSize / 1048576) + " Mo";
                infos.UsedSpace = this.FormatThousands(LUsedSpace / 1048576) + " Mo";
                infos.FreeSpace = this.FormatThousands(LFreeSpace / 1048576) + " Mo";

                return infos;
            }
        }
        /// <summary>
        /// Processeur
        /// </summary>
        public ProcessorInfo CPU_Infos
        {
            get
            {
                ProcessorInfo infos = new ProcessorInfo();
                string Brand = string.Empty;
                // Get the collection of settings objects.
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                // Loop through the settings objects.
                foreach (ManagementObject mo in moc)
                {
                    // Brand is never assigned in the loop, so every processor instance passes this
                    // test and the last one enumerated supplies the values.
                    if (Brand == string.Empty)
                    {
                        infos.Name = mo.Properties["Manufacturer"].Value.ToString();
                        infos.Model = mo.Properties["Caption"].Value.ToString();
                        infos.NumberOfCores = mo.Properties["NumberOfCores"].Value.ToString(); //CPU Cores Count
                        infos.NumberOfLogicalProcessors = mo.Properties["NumberOfLogicalProcessors"].Value.ToString(); //Thread count
                        infos.Speed = mo.Properties["CurrentClockSpeed"].Value.ToString() + " Mhz";
                        // DataWidth is the processor's data width in bits.
                        infos.Architecture = mo.Properties["DataWidth"].Value.ToString() + " bits";

                    }
                }
                return infos;
            }
        }
       
        /// <summary>
       /// On réccupère les informations système que l'on met dans le AppLocalSettings
       /// </summary>
        public void SetSystemConfiguration()
        {
            try
            {
                // The settings object comes from the session, so the values are written to the
                // shared local configuration.
                AppLocalSettings config = mySession.Conf.LocalSettings;
                // Each property read here runs its WMI queries again.
                config.SetParameter("sys_cmp_brand", this.CMP_Infos.Brand); 
                config.SetParameter("sys_cmp_model", this.CMP_Infos.Model);
                config.SetParameter("sys_cmp_serial_number", this.CMP_Infos.SerialNumber);
                config.SetParameter("sys_cmp_name", this.CMP_Infos.Name);
                config.SetParameter("SystemType", this.CMP_Infos.SystemType);
                config.SetParameter("sys_cmp_system_type", this.CMP_Infos.SystemType);
                config.SetParameter("sys_cmp_user_name", this.CMP_Infos.UserName);

                config.SetParameter("sys_name", this.OS_Infos.OsName);
                config.SetParameter("sys_version", this.OS_Infos.OsVersion);
                config.SetParameter("sys_architecture", this.OS_Infos.Architecture);
                config.SetParameter("sys_drive_system", this.OS_Infos.SystemDrive);
                config.SetParameter("sys_drive_wo", this.OS_Infos.WO_Drive);

                config.SetParameter("sys_cpu_manufacturer", this.CPU_Infos.Name);
                config.SetParameter("sys_cpu_name", this.CPU_Infos.Model);
                config.SetParameter("sys_cpu_cores", this.CPU_Infos.NumberOfCores);
                config.SetParameter("sys_cpu_logical_cores", this.CPU_Infos.NumberOfLogicalProcessors);
                config.SetParameter("sys_cpu_frequence", this.CPU_Infos.Speed);
                config.SetParameter("sys_cpu_architecture", this.CPU_Infos.Architecture);

                config.SetParameter("sys_mem_physical", this.Memory_Infos.TotalMemory);
                config.SetParameter("sys_mem_logical", this.Memory_Infos.LogicalMemory);

                config.SetParameter("sys_dsk_size", this.Disk_Infos.Size);
                config.SetParameter("sys_dsk_used", this.Disk_Infos.UsedSpace);
                config.SetParameter("sys_dsk_free", this.Disk_Infos.FreeSpace);

    
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining writes, so keys after the failing one keep
                // their previous values. The error is only logged.
                Error _error = new Error("Errors", TypeWritingLogAndError.WriteErrorOnly);
                _error.WriteError("SetSystemConfiguration", ex, false);
            }
        }
        #region Structures
        //Structure retrune par Informations systèmes
        public struct ComputerInfo
        {
            public string Brand;
            
            public string Name;
            public string Model;
            public string SystemType;
            public string UserName;          
            public string SerialNumber;
            
        }
        public struct OsInfo
        {
            public string OsName;
            public string OsVersion;
            public string Architecture;
            public string SystemDrive;
            public string WO_Drive;
            
            
        }
        /// <summary>
        /// Both fields are already-formatted strings that carry the "Ko" unit.
        /// </summary>
        public struct MemoryInfo
        {
            
            public string TotalMemory;
            public string LogicalMemory;

        }
        /// <summary>
        /// The fields hold formatted megabyte strings, not numbers.
        /// </summary>
        public struct DiskInfo
        {
            public string Size; 
            public string FreeSpace;
            public string UsedSpace;

        }
        /// <summary>
        /// Name holds the manufacturer and Model holds the WMI Caption.
        /// </summary>
        public struct ProcessorInfo
        {
            public string Name;
            public string Model;
            public string NumberOfCores;
            public string NumberOfLogicalProcessors;
            public string Speed;
            public string Architecture;
            
        }

        #endregion
    }
}
