/*
 * Reads hardware and OS facts through WMI (System.Management) and turns them into display strings,
 * with memory shown in Ko and disk sizes in Mo. Each property getter runs its own queries on every
 * read, fills a small struct of strings and returns it, so nothing is cached between reads.
 * SetSystemConfiguration reads every getter and writes each value under a fixed key through
 * AppConfiguration.
 */
using System;


namespace telroNor
{
    public class Hardware
    {
        /// <summary>
        /// Runs two WMI queries, Win32_ComputerSystem and then Win32_ComputerSystemProduct, and
        /// merges their results into one ComputerInfo.
        /// </summary>
        public ComputerInfo CMP_Infos
        {
            get
            {
                ComputerInfo Cmp = new ComputerInfo();

                System.Management.WqlObjectQuery CmpQuery = new System.Management.WqlObjectQuery("select * from Win32_ComputerSystem");

                System.Management.ManagementObjectSearcher CmpSearcher = new System.Management.ManagementObjectSearcher(CmpQuery);

                // There is no break, so if several instances come back, the last one enumerated
                // supplies the fields.
                foreach (System.Management.ManagementObject wmiObject in CmpSearcher.Get())
                {
                    Cmp.Brand = wmiObject["Manufacturer"].ToString();
                    Cmp.Model = wmiObject["Model"].ToString();
                    Cmp.Name = wmiObject["Name"].ToString();
                    Cmp.SystemType = wmiObject["SystemType"].ToString();
                    // Convert.ToString turns a null UserName into an empty string instead of
                    // throwing, unlike the ToString calls above it.
                    Cmp.UserName = Convert.ToString(wmiObject["UserName"]);
                }
                // Reuses the query and searcher variables for the product class, which holds the
                // serial number in IdentifyingNumber.
                CmpQuery = new System.Management.WqlObjectQuery("select * from Win32_ComputerSystemProduct");
                CmpSearcher = new System.Management.ManagementObjectSearcher( CmpQuery);
                foreach (System.Management.ManagementObject wmiObject in CmpSearcher.Get())
                    Cmp.SerialNumber = wmiObject["IdentifyingNumber"].ToString();
                return Cmp;
            }
        }
        public OsInfo OS_Infos
        {
            get
            {
                OsInfo OS = new OsInfo();
                System.Management.WqlObjectQuery OSQuery = new System.Management.WqlObjectQuery("select * from win32_OperatingSystem");
                System.Management.ManagementObjectSearcher OSSearcher = new System.Management.ManagementObjectSearcher(OSQuery);
                foreach (System.Management.ManagementObject wmiObject in OSSearcher.Get())
                {
                    // Keeps only the text before the first '|' of the WMI Name value.
                    OS.OsName = wmiObject["Name"].ToString().Split(new char[] { '|' })[0];
                    OS.OsVersion = wmiObject["Version"].ToString();
                    OS.Architecture = wmiObject["OSArchitecture"].ToString();
                    OS.SystemDrive = wmiObject["SystemDrive"].ToString();
                   
                }
                // Holds the folder the application started from, taken from WinForms rather than
                // WMI.
                OS.WO_Drive = System.Windows.Forms.Application.StartupPath;
                return OS;
            }
        }
        public MemoryInfo Memory_Infos
        {
            get
            {
                MemoryInfo Mem = new MemoryInfo();
                System.Management.WqlObjectQuery OSQuery = new System.Management.WqlObjectQuery("select * from win32_OperatingSystem");
                System.Management.ManagementObjectSearcher OSSearcher = new System.Management.ManagementObjectSearcher(OSQuery);
                foreach (System.Management.ManagementObject wmiObject in OSSearcher.Get())
                {
                    // Both values are kilobyte counts. For example, "8388608" is formatted as "8
                    // 388 608 Ko".
                    Mem.TotalMemory = FormatThousands(wmiObject["TotalVisibleMemorySize"].ToString())+" Ko";
                    Mem.LogicalMemory = FormatThousands(wmiObject["FreePhysicalMemory"].ToString())+" Ko";
                    // Only the first returned instance is used.
                    break;
                }
                return Mem;
            }
        }
        /// <summary>
        /// Pads to at least seven digits with literal spaces: 512000 gives "0 512 000", and values
        /// longer than seven digits keep their extra leading digits, so 16777216 gives "16 777
        /// 216". The text must parse as an Int32.
        /// </summary>
        private String FormatThousands(String Val)
        {       
                // converts the string to an integer, then formats it with separators
              Val = (Convert.ToInt32(Val)).ToString("0 000 000");
                return Val;          
        }

        /// <summary>
        /// Below one million, the shorter pattern pads to six digits, so 512 gives "000 512" and
        /// 476940 gives "476 940". From one million up, it uses the seven-digit pattern.
        /// </summary>
        private String FormatThousands(Int64 Val)
        {
            string S = Val.ToString("000 000");
            if(Val >=1000000)
            S= Val.ToString("0 000 000");
          return  S;
        }
        public DiskInfo Disk_Infos
        {
            get
            {
                DiskInfo Dsk = new DiskInfo();

                // The drive letter is the first character of the startup path, which is then used
                // as the DeviceID key of Win32_LogicalDisk.
                String DriveLetter = System.Windows.Forms.Application.StartupPath.Substring(0, 1);
                System.Management.ManagementObject MgmtObj = new System.Management.ManagementObject("Win32_LogicalDisk.DeviceID=\"" + DriveLetter + ":\"");
                MgmtObj.Get();

               long FreeSpace = long.Parse(MgmtObj["FreeSpace"].ToString());

               long Size = long.Parse(MgmtObj["Size"].ToString());

               // The used figure is taken from the byte counts before they are converted to
               // megabytes.
               long UsedSpace = Size - FreeSpace;

                // Integer division truncates to whole MiB. For example, 500107862016 bytes gives
                // 476940, shown as "476 940 Mo". Because each figure is truncated on its own, used
                // plus free can differ from the size by one.
                Dsk.Size = FormatThousands(Size / (1024 * 1024) )+ " Mo";
                Dsk.UsedSpace = FormatThousands(UsedSpace / (1024 * 1024)) + " Mo";
                Dsk.FreeSpace = FormatThousands(FreeSpace / (1024 * 1024))+ " Mo";
                return Dsk;

            }
        }

        /// <summary>
        /// Reads instances through ManagementClass.GetInstances rather than a WQL query. If there
        /// are several processors, later instances overwrite earlier ones.
        /// </summary>
        public ProcessorInfo CPU_Infos
        {
            get
            {
                //'The Win32_processor WMi class represents a processor on a Win32 system. 
                //This can be any type of processor that is supported by the Win32 platform.
                ProcessorInfo p = new ProcessorInfo();
                String strCPU = String.Empty;
                

                System.Management.ManagementClass mgmt = new System.Management.ManagementClass("Win32_Processor");
                System.Management.ManagementObjectCollection processors = mgmt.GetInstances();

                foreach (System.Management.ManagementObject mobj in processors)
                {

                    if (strCPU == string.Empty)
                    {
                        p.Name = mobj.Properties["Manufacturer"].Value.ToString();
                        p.Model = mobj.Properties["Caption"].Value.ToString();
                        p.NumberOfCores = mobj.Properties["NumberOfCores"].Value.ToString();
                        p.NumberOfLogicalProcessors = mobj.Properties["NumberOfLogicalProcessors"].Value.ToString();
                        p.Speed = mobj.Properties["CurrentClockSpeed"].Value.ToString() + " Mhz";
                        // DataWidth is a bit count, so a value of 64 is shown as "64 bits".
                        p.Architecture = mobj.Properties["DataWidth"].Value.ToString() + " bits";
                    }
             

                }
                return p;
            }
        }
        /// <summary>
        /// Each property read reruns that getter's queries. For example, the seven CMP_Infos reads
        /// below run both computer queries seven times.
        /// </summary>
        public void SetSystemConfiguration()
        {
            try
            {
                AppConfiguration AC = new AppConfiguration(false);
                AC.SetAppSettings("sys_cmp_brand", CMP_Infos.Brand);
                AC.SetAppSettings("sys_cmp_model", CMP_Infos.Model);
                AC.SetAppSettings("sys_cmp_serial_number", CMP_Infos.SerialNumber);
                AC.SetAppSettings("sys_cmp_name", CMP_Infos.Name);
                // The same system type is stored under two keys, "SystemType" and
                // "sys_cmp_system_type".
                AC.SetAppSettings("SystemType", CMP_Infos.SystemType);
                AC.SetAppSettings("sys_cmp_system_type", CMP_Infos.SystemType);
                AC.SetAppSettings("sys_cmp_user_name", CMP_Infos.UserName);


                AC.SetAppSettings("sys_name", OS_Infos.OsName);
                AC.SetAppSettings("sys_version", OS_Infos.OsVersion);
                AC.SetAppSettings("sys_architecture", OS_Infos.Architecture);
                AC.SetAppSettings("sys_drive_system", OS_Infos.SystemDrive);
                AC.SetAppSettings("sys_drive_wo", OS_Infos.WO_Drive);

                AC.SetAppSettings("sys_cpu_manufacturer", CPU_Infos.Name);
                AC.SetAppSettings("sys_cpu_name", CPU_Infos.Model);
                AC.SetAppSettings("sys_cpu_cores", CPU_Infos.NumberOfCores);
                AC.SetAppSettings("sys_cpu_logical_cores", CPU_Infos.NumberOfLogicalProcessors);
                AC.SetAppSettings("sys_cpu_frequence", CPU_Infos.Speed);
                AC.SetAppSettings("sys_cpu_architecture", CPU_Infos.Architecture);

                AC.SetAppSettings("sys_mem_physical", Memory_Infos.TotalMemory);
                AC.SetAppSettings("sys_mem_logical", Memory_Infos.LogicalMemory);

                // Any exception from a query or a setting write ends the method at that point. The
                // settings after it are skipped, and the empty catch reports nothing.
                AC.SetAppSettings("sys_dsk_size", Disk_Infos.Size);
                AC.SetAppSettings("sys_dsk_used", Disk_Infos.UsedSpace);
                AC.SetAppSettings("sys_dsk_free", Disk_Infos.FreeSpace);
            }
            catch
            {

            }
        }

        /// <summary>
        /// All fields are strings ready for display or storage, so callers never convert them.
        /// </summary>
        public struct ComputerInfo
        {
            public String Brand;
            public String Name;
            public String Model;
            public String SystemType;
            public String UserName;
            public String SerialNumber;
        }

        public struct OsInfo
        {
            public String OsName;
            public String OsVersion;
            public String Architecture;
            public String SystemDrive;
            public String WO_Drive;
        }

        /// <summary>
        /// Both fields hold preformatted text ending in " Ko".
        /// </summary>
        public struct MemoryInfo
        {
            public String TotalMemory;
            public String LogicalMemory;
        }

        /// <summary>
        /// All three fields are whole megabytes formatted with spaces and ending in " Mo".
        /// </summary>
        public struct DiskInfo
        {
            public String Size;
            public String FreeSpace;
            public String UsedSpace;
        }

        /// <summary>
        /// Name holds the manufacturer and Model holds the WMI Caption. Speed ends in " Mhz" and
        /// Architecture ends in " bits".
        /// </summary>
        public struct ProcessorInfo
        {
            public String Name;
            public String Model;
            public String NumberOfCores;
            public String NumberOfLogicalProcessors;
            public String Speed;
            public String Architecture;
        }
    }
}
