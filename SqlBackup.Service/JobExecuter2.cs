using System;
using SqlBackup.Library.Model;

namespace SqlBackup.Service
{
    public class JobExecuter2
    {
        public void Execute(object o)
        {
            try
            {
                // Reloads the job from the file path passed as the thread argument and runs it;
                // any failure is logged and ends only this thread.
                JobInfoExtender.Execute(JobInfoExtender.Load(new JobInfo(), o.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(o.ToString(), ex);
            }
        }
    }
}
