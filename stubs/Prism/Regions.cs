// Stand-in for the Prism.Wpf package, which the package registry here doesn't serve: only the
// members this project calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Ninject;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        void RegisterViewWithRegion(string regionName, Type viewType);
        void RequestNavigate(string regionName, string source);
    }

    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationContext
    {
    }

    /// <summary>
    /// Holds the views of each named region and creates them through the kernel. The attached
    /// RegionName makes a control that region: an ItemsControl shows all its views, a
    /// ContentControl the one last navigated to.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        private static readonly Dictionary<string, Region> Regions = new Dictionary<string, Region>();

        private readonly IKernel _kernel;

        public RegionManager(IKernel kernel)
        {
            _kernel = kernel;
        }

        public static string GetRegionName(DependencyObject target)
        {
            return (string)target.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject target, string value)
        {
            target.SetValue(RegionNameProperty, value);
        }

        public void RegisterViewWithRegion(string regionName, Type viewType)
        {
            GetRegion(regionName).Views.Add(_kernel.Get(viewType));
        }

        /// <summary>
        /// Reuses the view last created under source when it agrees to be the target; else the
        /// kernel creates the one registered under source.
        /// </summary>
        public void RequestNavigate(string regionName, string source)
        {
            Region region = GetRegion(regionName);
            var context = new NavigationContext();
            if (!region.Pages.TryGetValue(source, out object target)
                || AsNavigationAware(target)?.IsNavigationTarget(context) != true)
            {
                target = _kernel.Get<object>(source);
                region.Pages[source] = target;
            }

            AsNavigationAware(region.Active)?.OnNavigatedFrom(context);
            region.Active = target;
            region.Show();
            AsNavigationAware(target)?.OnNavigatedTo(context);
        }

        private static INavigationAware AsNavigationAware(object view)
        {
            return view as INavigationAware ?? (view as FrameworkElement)?.DataContext as INavigationAware;
        }

        private static Region GetRegion(string regionName)
        {
            if (!Regions.TryGetValue(regionName, out Region region))
            {
                region = new Region();
                Regions[regionName] = region;
            }
            return region;
        }

        private static void OnRegionNameChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            Region region = GetRegion((string)e.NewValue);
            region.Host = target;
            if (target is ItemsControl itemsControl)
            {
                itemsControl.ItemsSource = region.Views;
            }
            region.Show();
        }

        private class Region
        {
            public readonly ObservableCollection<object> Views = new ObservableCollection<object>();
            public readonly Dictionary<string, object> Pages = new Dictionary<string, object>();
            public object Active;
            public DependencyObject Host;

            public void Show()
            {
                if (Host is ContentControl contentControl)
                {
                    contentControl.Content = Active;
                }
            }
        }
    }
}
