// Stand-in for the Prism.Ninject package, which the package registry here doesn't serve: only the
// members this project calls.
using Ninject;

namespace Prism.Ninject
{
    public static class NinjectExtensions
    {
        /// <summary>
        /// Binds T under name, so that RegionManager.RequestNavigate(region, name) creates it.
        /// </summary>
        public static void RegisterTypeForNavigation<T>(this IKernel kernel, string name)
        {
            kernel.Bind<object>().To<T>().Named(name);
        }
    }
}
