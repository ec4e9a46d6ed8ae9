// Stand-in for the Jot package, which the package registry here doesn't serve: only the members
// this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Jot.DefaultInitializer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jot
{
    /// <summary>
    /// Keeps the [Trackable] properties of each configured object in a JSON file named after its
    /// type, in a folder named after the program under the user's application data, and writes
    /// them back when the process exits. A host with no entry assembly, such as a test runner,
    /// gives the folder its application domain's name.
    /// </summary>
    public class StateTracker
    {
        private readonly List<TrackingConfiguration> _configurations = new List<TrackingConfiguration>();
        private readonly string _folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            Assembly.GetEntryAssembly()?.GetName().Name ?? AppDomain.CurrentDomain.FriendlyName);

        public StateTracker()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => _configurations.ForEach(c => c.Persist());
        }

        public TrackingConfiguration Configure(object target)
        {
            var configuration = new TrackingConfiguration(target, Path.Combine(_folder, target.GetType().FullName + ".json"));
            _configurations.Add(configuration);
            return configuration;
        }
    }

    public class TrackingConfiguration
    {
        private readonly object _target;
        private readonly string _file;

        internal TrackingConfiguration(object target, string file)
        {
            _target = target;
            _file = file;
        }

        /// <summary>
        /// Sets each tracked property that has a stored value; the others stay as they are.
        /// </summary>
        public void Apply()
        {
            if (!File.Exists(_file))
            {
                return;
            }

            JObject values = JObject.Parse(File.ReadAllText(_file));
            foreach (PropertyInfo property in TrackedProperties())
            {
                if (values.TryGetValue(property.Name, out JToken value))
                {
                    property.SetValue(_target, value.ToObject(property.PropertyType));
                }
            }
        }

        internal void Persist()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            var values = TrackedProperties().ToDictionary(property => property.Name, property => property.GetValue(_target));
            File.WriteAllText(_file, JsonConvert.SerializeObject(values, Formatting.Indented));
        }

        private IEnumerable<PropertyInfo> TrackedProperties()
        {
            return _target.GetType().GetProperties().Where(property => property.IsDefined(typeof(TrackableAttribute)));
        }
    }
}
