using System;

namespace DortaNex.Services.Contacts
{
    public interface IFileMonitor
    {
        /// <summary>
        /// Calls fileChangedAction with the full path of each changed file under directory that
        /// matches filter.
        /// </summary>
        void Hook(string directory, string filter, Action<string> fileChangedAction);

        void Unhook(string directory);
    }
}
