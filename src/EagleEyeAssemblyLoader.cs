/*
 * Loads assemblies the runtime cannot resolve from an EagleEye folder beside this assembly's file.
 * InterceptResolves fixes that folder and hooks the AppDomain's AssemblyResolve event, and
 * StopInterceptResolves unhooks it. A flag keeps either method from acting twice. The handler
 * returns null on any failure, so the runtime reports the load error as usual.
 */
using System;
using System.IO;
using System.Reflection;

namespace Telbeno.Zalsatia.EagleEye
{
    public static class EagleEyeAssemblyLoader
    {
        private static bool isInterceptingResolves = false;
        private static string path;
        public static bool IsInterceptingResolves { get { return isInterceptingResolves; } }
        public static void InterceptResolves()
        {
            // The folder is computed only on the first call, and later calls keep it, even after
            // StopInterceptResolves.
            path = String.IsNullOrEmpty(path) ? (Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetAssembly(typeof(EagleEyeAssemblyLoader)).CodeBase).LocalPath), "EagleEye")) : path;

            if (!isInterceptingResolves)
            {
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                isInterceptingResolves = true;
            }
        }

        public static void StopInterceptResolves()
        {
            if (isInterceptingResolves)
            {
                // A new delegate for the same static method still removes the one that was added
                // earlier.
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
                isInterceptingResolves = false;
            }
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly loadingAssembly = null;
            string microsystemsFilePath = string.Empty;
            try
            {
                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                AssemblyName[] referencedAssemblies = currentAssembly.GetReferencedAssemblies();
                string assemblyName = new AssemblyName(args.Name).Name;
                AssemblyName assembly = Array.Find(referencedAssemblies, a => a.Name == assemblyName);

                if (assembly != null)
                {
                    // Direct references load without an existence check, so a missing file throws
                    // and the catch returns null.
                    loadingAssembly = Assembly.LoadFrom(Path.Combine(path, assembly.Name + ".dll"));
                }
                else
                {
                    microsystemsFilePath = Path.Combine(path, assemblyName + ".dll");

                    if (!string.IsNullOrEmpty(microsystemsFilePath) && File.Exists(microsystemsFilePath))
                    {
                        loadingAssembly = Assembly.LoadFrom(microsystemsFilePath);
                    }
                }

                return loadingAssembly;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
