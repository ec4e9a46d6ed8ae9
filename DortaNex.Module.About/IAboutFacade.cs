/*
 * Contract for fetching the module's assembly version, implemented by AboutFacade.
 */
using System;

namespace DortaNex.Module.About
{
    public interface IAboutFacade
    {
        Version GetAssemblyVersion();
    }
}
