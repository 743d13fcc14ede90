/*
 * Lets the application load dependency DLLs that are embedded as resources in its own assembly.
 * The constructor hooks a resolver that runs whenever the runtime fails to find an assembly, reads
 * the matching resource into memory and loads it from those bytes.
 */
using System;
using System.Windows;

namespace TestAddresser
{
    using System.Reflection;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            RegisterLoadingEmbeddedAssemblies();
        }

        private static void RegisterLoadingEmbeddedAssemblies()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var resourceName = $"TestAddresser.libs.{new AssemblyName(args.Name).Name}.dll";
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    if (stream != null)
                    {
                        var assemblyData = new Byte[stream.Length];
                        stream.Read(assemblyData, 0, assemblyData.Length);
                        return Assembly.Load(assemblyData);
                    }
                    // Null tells the runtime this handler has no match, so the load fails as it
                    // normally would.
                    return null;
                }
            };
        }
    }
}
