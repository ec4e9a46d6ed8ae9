/*
 * Reports the version of the assembly that contains this class.
 */
using System;
using System.Reflection;

namespace DortaNex.Module.About
{
    public class AboutFacade : IAboutFacade
    {
        public Version GetAssemblyVersion()
        {
            // GetExecutingAssembly returns this module's own assembly, not the host application's.
            return Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
