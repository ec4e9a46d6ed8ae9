/*
 * Holds the assembly version for display, fetched through the injected facade once Ninject
 * initializes the instance after construction.
 */
using System;
using Ninject;
using Prism.Mvvm;

namespace DortaNex.Module.About
{
    public class AboutViewModel : BindableBase, IInitializable
    {
        private readonly IAboutFacade _aboutFacade;

        public Version Version
        {
            get; private set;
        }

        public AboutViewModel(IAboutFacade aboutFacade)
        {
            _aboutFacade = aboutFacade;
        }

        /// <summary>
        /// Ninject calls this for IInitializable instances after injection; until then Version is
        /// null.
        /// </summary>
        public void Initialize()
        {
            Version = _aboutFacade.GetAssemblyVersion();
        }
    }
}
