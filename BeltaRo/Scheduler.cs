/*
 * Manages one Windows Task Scheduler task in the scheduler's root folder, identified by the name
 * given to the constructor. SetTask builds and registers a definition that runs an executable on
 * chosen weekdays and, optionally, shortly after boot. GetTask and DeleteTask find the task by a
 * case-insensitive name match, and GetNextScheduleTaskDate reads its next run time through
 * GetTask. Each method opens its own TaskService, so the calls need no particular order.
 * GetOSVersion stands apart and turns Environment.OSVersion into a readable label.
 */
using System;

using System.Linq;
using Microsoft.Win32.TaskScheduler;

namespace BeltaRo
{
    public class Scheduler
    {
        /// <summary>
        /// The name SetTask registers under and the other methods search for; it is public and can
        /// be changed between calls.
        /// </summary>
        public string _task_name = "";

        public Scheduler(string TaskName)
        {   // constructeur 
            _task_name = TaskName;
        }

        /// <summary>
        /// Obtient la version de l'OS
        /// </summary>
        /// <returns></returns>
        public string GetOSVersion()
        {
            // Maps platform and version numbers to a label. Any combination not listed falls
            // through to "Unknown", for example NT major 10.
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32S:
                    return "Win 3.1";

                case PlatformID.Win32Windows:
                    // In the Win9x family only the minor number tells the releases apart: 0, 10 or
                    // 90.
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        case 0:
                            return "Win95";
                        case 10:
                            return "Win98";
                        case 90:
                            return "WinME";
                    }
                    break;

                case PlatformID.Win32NT:
                    // For NT, majors 5 and 6 also need the minor number; for example 6.1 gives
                    // "Win7/Win2008Server R2".
                    switch (Environment.OSVersion.Version.Major)
                    {
                        case 3:
                            return "NT 3.51";
                        case 4:
                            return "NT 4.0";
                        case 5:
                            switch (Environment.OSVersion.Version.Minor)
                            {
                                case 0:
                                    return "Win2000";
                                case 1:
                                    return "WinXP";
                                case 2:
                                    return "Win2003";
                            }
                            break;
                        case 6:
                            switch (Environment.OSVersion.Version.Minor)
                            {
                                case 0:
                                    return "Vista/Win2008Server";
                                case 1:
                                    return "Win7/Win2008Server R2";
                                case 2:
                                    return "Win8/Win2012Server";
                                case 3:
                                    return "Win8.1/Win2012Server R2";
                            }
                            break;
                    }
                    break;

                case PlatformID.WinCE:
                    return "Win CE";
            }
            return "Unknown";
        }

        /// <summary>
        /// Mise à jour de la tache programmée
        /// </summary>
        /// <param name="filePath"></param>
        public void SetTask(string filePath, DateTime startDate, DaysOfTheWeek daysOfWeek, bool StartWhenBoot, bool enabled)
        {   // enregistrement de la tache
            // The executable must exist at registration time. Otherwise nothing is registered and
            // the exception names the path.
            if (!System.IO.File.Exists(filePath))
            {
                throw new Exception("Scheduler.SetTask: Le programmme " + filePath + " n'existe pas.");
            }

            TaskService ts = new TaskService();
            TaskDefinition td = ts.NewTask();
            td.RegistrationInfo.Author = "Lanlerix";
            td.RegistrationInfo.Description = "Démarrage de Weapon Office";
            // Si Windows Vista, l'application s'éxécute avec les privilèges admin
            if (Environment.OSVersion.Version.Major >= 6)
                td.Principal.RunLevel = TaskRunLevel.Highest;
            
            // Les options
            td.Settings.DisallowStartIfOnBatteries = false;
            // The task starts on battery power and keeps running when the machine switches to it,
            // and the zero ExecutionTimeLimit below removes any cap on run time.
            td.Settings.StopIfGoingOnBatteries = false;
            // Pas de durée d'exécution maxi
            td.Settings.ExecutionTimeLimit = TimeSpan.Zero;
            
            // Le déclencheur
            TriggerCollection tc = td.Triggers;
            // The Sunday passed here is replaced by daysOfWeek two lines below. The 1 is the
            // interval, so the trigger fires every week on those days, starting from startDate.
            WeeklyTrigger WeeklyTg1 = new WeeklyTrigger(DaysOfTheWeek.Sunday, 1);
            WeeklyTg1.StartBoundary = startDate;
            WeeklyTg1.DaysOfWeek = daysOfWeek;
            // Disabling only this trigger keeps the task registered, but GetNextScheduleTaskDate
            // then reports no scheduled date.
            WeeklyTg1.Enabled = enabled;
            tc.Add(WeeklyTg1);

            
            // The weekly trigger was added first, which GetNextScheduleTaskDate relies on because
            // it reads only the first trigger.
            if (StartWhenBoot)
            {
                Microsoft.Win32.TaskScheduler.BootTrigger boot = new BootTrigger();
                // The boot start is delayed by two minutes.
                boot.Delay = new TimeSpan(0, 2, 0);
                td.Triggers.Add(boot);
            }
            
            // L'action
            Microsoft.Win32.TaskScheduler.Action action;
            // Runs the file with no arguments and no working directory.
            action = new ExecAction(filePath, null, null);
            td.Actions.Add(action);
            // Registered in the root folder under _task_name, the same place GetTask and
            // DeleteTask search.
            ts.RootFolder.RegisterTaskDefinition(_task_name, td);
        }

        /// <summary>
        /// Suppression d'une tache
        /// </summary>
        public void DeleteTask()
        {   // supprimer la tache programmée
            TaskService ts = new TaskService();
            // Existence is checked first because DeleteTask is called with its not-found flag set
            // to true, so deleting a missing task would throw.
            Task t = (from a in ts.RootFolder.GetTasks().Where(a => a.Name.ToLower() == _task_name.ToLower()) select a).FirstOrDefault();
            if (t != null)
            {
                ts.RootFolder.DeleteTask(_task_name, true);
            }
        }

        /// <summary>
        /// Obtention de la tache WO
        /// </summary>
        /// <returns></returns>
        public Task GetTask()
        {   // charger la tache
            TaskService ts = new TaskService();
            // Returns null when no task in the root folder matches; subfolders are not searched.
            Task t = (from a in ts.RootFolder.GetTasks().Where(a => a.Name.ToLower() == _task_name.ToLower()) select a).FirstOrDefault();
            return t;
        }

        public string GetNextScheduleTaskDate()
        {   // extraction de la date de démarrage prévue de la tache WO
            try
            {
                Task t = this.GetTask();
                if (t != null)
                {
                    // Only the first trigger is read. If it is not weekly, or is disabled, the
                    // fallback text is returned.
                    Trigger tr = t.Definition.Triggers.FirstOrDefault();
                    if (tr != null)
                    {
                        if (tr.TriggerType == TaskTriggerType.Weekly)
                        { 
                            if(tr.Enabled)
                            {
                                WeeklyTrigger wt = (WeeklyTrigger)tr;
                                // The time comes from the task's NextRunTime. The format prints
                                // the year, abbreviated month, day, weekday name, the word "at"
                                // and a 24-hour time, with names in the current culture.
                                return t.NextRunTime.ToString("yyyy MMM. dd dddd 'at ' HH:mm");
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached when the task is missing, when its first trigger does not qualify, or when
            // any scheduler call throws.
            return "no scheduled date!";
        }
    }
}
