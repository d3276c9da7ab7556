/*
 * Starts, stops and inspects the Windows service of a SQL Server named instance through a
 * ServiceController, and reads or writes its start mode in the registry. StartSqlService and
 * StopSqlService report failure through a ReturnService (Ok plus an exception) instead of
 * throwing. A successful start switches the service to Automatic and a successful stop switches it
 * to Manual. The parameterless constructor takes the instance name from mySession.Conf.
 */
using Microsoft.Win32;
using System;
using System.ServiceProcess;


namespace BeltaRo 
{
    public class ServiceSqlServer
    {
        public string _service_name = "";

        public ServiceController mySC = null;

        /// <summary>
        /// Used only to build the full text of caught exceptions for ReturnService messages.
        /// </summary>
        private Error _error = new Error("Errors", TypeWritingLogAndError.WriteErrorOnly);

        /// <summary>
        /// Values 1 to 7 equal those of ServiceControllerStatus, so the Status property converts by
        /// a plain cast. Error (8) is returned when the status cannot be read.
        /// </summary>
        public enum ServiceStatus
        {
            Stopped = 1,
            StartPending = 2,
            StopPending = 3,
            Running = 4,
            ContinuePending = 5,
            PausePending = 6,
            Paused = 7,
            Error = 8
        }

        /// <summary>
        /// These numbers are the ones held in the service's Start registry value, which
        /// ServiceStart reads and writes directly.
        /// </summary>
        public enum TypeServiceStartState
        {
            Boot = 0,
            System = 1, 
            Automatic = 2,
            Manual = 3,
            Disabled = 4
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ServiceSqlServer() : this(mySession.Conf.SqlConnection.ServiceName)
        {
        }

        /// <summary>
        /// Service of the named instance
        /// </summary>
        public ServiceSqlServer(string InstanceName)
        {
            // Any "MSSQL$" already in the name is removed before the prefix is added, so
            // "SQLEXPRESS" and "MSSQL$SQLEXPRESS" both give "MSSQL$SQLEXPRESS".
            _service_name = "MSSQL$" + InstanceName.Replace("MSSQL$","");
            // Creating the controller does not check that the service exists. A missing service
            // only fails later, when Status is read.
            mySC = new ServiceController(_service_name);
        }

        /// <summary>
        /// Démarrage du service avec limite de temps à 30 secondes
        /// </summary>
        public ReturnService StartSqlService()
        {
            // Ok is true by default, so every early return below means success.
            ReturnService ret = new ReturnService();
            try
            {
                // If the database answers and the table exists, the service is taken as running
                // and nothing is touched. If TableExists returns false without throwing, the code
                // goes on to start the service.
                if(mySession.Cbdd.TableExists("parametres_communs")) return ret;
            }
            catch
            {
                // On a Client workstation the database is not local, so a failed query is reported
                // rather than trying to start a local service. On other workstations the code
                // falls through to the start attempt.
                if(mySession.Conf.TypePoste == tpPoste.Client)
                {
                    ret.Ok = false;
                    ret.ex = new Exception("Le service SqlServer n'est pas démarré sur le serveur.");
                    return ret;
                }
            }
            try
            {
                // Only Stopped or StopPending leads to a start. Any other status, Running
                // included, returns Ok.
                if(!(mySC.Status.Equals(ServiceControllerStatus.Stopped) | mySC.Status.Equals(ServiceControllerStatus.StopPending))) return ret;

                    try
                    {
                        mySC.Start();
                        // A service not Running within 30 seconds is reported as an error below.
                        mySC.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                        // After Running is reached, the code waits a further 10000 ms before the
                        // start mode is changed.
                        mySession.Common.Sleep(10000);
                        // The write goes to HKEY_LOCAL_MACHINE. If it fails, the failure is
                        // reported as "Erreur 1" even though the service is already running.
                        ServiceStart = TypeServiceStartState.Automatic;
                        return ret;

                    }
                    catch(Exception e)
                    {
                        ret.Ok = false;
                        ret.ex = new Exception( "Erreur 1 : " + _error.GetFullErrorMessage(e) + Environment.NewLine + "Veuillez contacter le service technique de Lanlerix.");
                        return ret;
                    }
                
            }
            catch(Exception e)
            {
                // "Erreur 2" covers a failure to read mySC.Status, for example when no service
                // with this name exists.
                ret.Ok = false;
                ret.ex = new Exception("Erreur 2 : " + _error.GetFullErrorMessage(e) + Environment.NewLine + "Veuillez contacter le service technique de Lanlerix.");
            }
            return ret;
        }

        public ReturnService StopSqlService()
        {
            ReturnService ret = new ReturnService();
            // This status read is outside the try, so an exception here reaches the caller.
            // StopPending is not treated as stopped and still calls Stop.
            if(mySC.Status.Equals(ServiceControllerStatus.Stopped)) return ret;

            try
            {
                mySC.Stop();
                // No timeout is given, so this waits until the service reports Stopped.
                mySC.WaitForStatus(ServiceControllerStatus.Stopped);
                ServiceStart = TypeServiceStartState.Manual;
                return ret;

            }
            catch(Exception e)
            {
                ret.Ok = false;
                ret.ex = new Exception("Erreur 1 : " + _error.GetFullErrorMessage(e) + Environment.NewLine + "Le service SqlServer n'a pas pu être arrtété." );
                return ret;
            }
        }

        public ServiceStatus Status
        {
            get
            {
                try
                {
                    // Any failure to read the status, such as a missing service, gives
                    // ServiceStatus.Error.
                    return (ServiceStatus)mySC.Status;
                }
                catch
                {
                    return ServiceStatus.Error;
                }

            }
        }
        /// <summary>
        /// Reads and writes
        /// HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\&lt;service&gt;\Start. If that key
        /// is missing, the getter and the setter throw to the caller. The setter also needs write
        /// access to HKEY_LOCAL_MACHINE.
        /// </summary>
        public TypeServiceStartState ServiceStart
        {
            get
            {
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + _service_name);
                TypeServiceStartState ret = (TypeServiceStartState)key.GetValue("Start");
                key.Close();
                return ret;
            }
            set
            {
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + _service_name, true);
                key.SetValue("Start" , (int)value);
                key.Close();
            }
        }

        /// <summary>
        /// Ok stays true and ex stays null unless a failure sets both.
        /// </summary>
        public class ReturnService
        {
            public bool Ok = true;
            public Exception ex = null;
        }
    }
}
