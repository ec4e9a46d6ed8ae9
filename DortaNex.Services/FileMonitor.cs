/*
 * Watches directory trees for file changes and passes each changed file's full path to the
 * registered callbacks. Hook creates one watcher per distinct directory string and stores it in
 * the dictionary. Every call to Hook adds another handler to that watcher. Unhook disposes of one
 * directory's watcher and drops it, and Dispose releases all watchers still stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DortaNex.Services.Contacts;

namespace DortaNex.Services
{
    public class FileMonitor : IFileMonitor, IDisposable
    {
        private readonly IDictionary<string, FileSystemWatcher> _fileSystemWatchers = new Dictionary<string, FileSystemWatcher>();

        public void Hook(string directory, string filter, Action<string> fileChangedAction)
        {
            // The filter only applies when the directory is new. A later call for a known
            // directory reuses its watcher with the first filter.
            if (!_fileSystemWatchers.TryGetValue(directory, out FileSystemWatcher fileSystemWatcher))
            {
                fileSystemWatcher = new FileSystemWatcher(directory, filter)
                {
                    IncludeSubdirectories = true,
                    EnableRaisingEvents = true
                };
                _fileSystemWatchers[directory] = fileSystemWatcher;
            }

            // Handlers are added here and never removed, so hooking a directory twice runs both
            // callbacks on each change.
            fileSystemWatcher.Changed += (s, e) => fileChangedAction?.Invoke(e.FullPath);
        }

        public void Unhook(string directory)
        {
            // The directory must have been hooked first; otherwise the indexer throws
            // KeyNotFoundException and nothing is removed.
            _fileSystemWatchers[directory].Dispose();
            _fileSystemWatchers.Remove(directory);
        }

        public void Dispose()
        {
            foreach (var fileSystemWatcher in _fileSystemWatchers.Values)
            {
                fileSystemWatcher.Dispose();
            }
        }
    }
}
