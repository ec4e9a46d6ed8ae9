// Stand-in for the Jot package, which the package registry here doesn't serve: only the members
// this project calls.
using System;

namespace Jot.DefaultInitializer
{
    /// <summary>
    /// Marks a property whose value StateTracker stores and restores.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TrackableAttribute : Attribute
    {
    }
}
