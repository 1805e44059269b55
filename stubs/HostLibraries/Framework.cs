// Stands in for the host's framework: the plug-in attributes, the application core with its
// service manager, the exception service (reports go to standard error), the product log (lines go
// to standard output) and the tracer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Nokia.CareSuite.Connectivity;

namespace Nokia.RD.PlugIn.Attributes
{
    public enum PlugInVisibility { Visible, Always }

    public enum PlugInVisualStyle { Default, Wizard }

    public enum PlugInCreationMode { Single, HasToBeManuallyLaunched }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PlugInAttribute : Attribute
    {
        public string Name { get; set; }
        public string MenuText { get; set; }
        public string Description { get; set; }
        public bool CanAutoStart { get; set; }
        public PlugInVisibility Visibility { get; set; }
        public PlugInVisualStyle VisualStyle { get; set; }
        public PlugInCreationMode CreationMode { get; set; }
    }
}

namespace Nokia.CareSuite.Framework.Model
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FeatureAttribute : Attribute
    {
        public FeatureAttribute(string featureName)
        {
        }
    }

    public class ServiceManager
    {
        private readonly List<object> _services = new List<object>();

        public void AddService(object service)
        {
            _services.Add(service);
        }

        public T GetService<T>() where T : class
        {
            foreach (object service in _services)
            {
                if (service is T)
                {
                    return (T)service;
                }
            }
            return null;
        }
    }
}

namespace Nokia.CareSuite.WinForms.Model
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CareSuiteUIAttribute : Attribute
    {
        public CareSuiteUIAttribute(string resourceBaseName)
        {
        }

        public string NameResourceName { get; set; }
        public string IconResourceName { get; set; }
    }
}

namespace Nokia.CareSuite.Framework
{
    using Nokia.CareSuite.Framework.Model;

    public class ApplicationCore
    {
        public ApplicationCore()
        {
            ServiceManager = new ServiceManager();
        }

        public ServiceManager ServiceManager { get; private set; }
    }
}

namespace Nokia.CareSuite.Framework.ExceptionService
{
    public abstract class ExceptionService
    {
        public abstract void ReportException(string reporterTypeName, Exception exception);
    }
}

namespace Nokia.CareSuite.Framework.Diagnostics
{
    public static class CareSuiteTracer<T>
    {
        public static void WriteError(Exception exception)
        {
            Trace.WriteLine(typeof(T).FullName + ": " + exception);
        }
    }
}

namespace Nokia.CareSuite.ServiceToolFramework
{
    public class ServiceToolExceptionService : Nokia.CareSuite.Framework.ExceptionService.ExceptionService
    {
        public override void ReportException(string reporterTypeName, Exception exception)
        {
            Console.Error.WriteLine("Exception reported by " + (reporterTypeName ?? "(unknown)") + ": " + exception);
        }
    }
}

namespace Nokia.CareSuite.ServiceToolFramework.ActionReportLogging
{
    public interface IActionReportLog
    {
        void WriteEvent(string text);
    }

    public class ActionReportLogManager
    {
        public IActionReportLog GetLog(IDevice device)
        {
            return new ProductLog(device);
        }

        private sealed class ProductLog : IActionReportLog
        {
            private readonly IDevice _device;

            public ProductLog(IDevice device)
            {
                _device = device;
            }

            public void WriteEvent(string text)
            {
                Console.WriteLine("Product log (" + _device.Information.ModelName + "): " + text);
            }
        }
    }
}
