// Stand-in for the installutil host program: Mono's installutil.exe hands no /key=value parameters to an
// installer's Context, so this one does. Usage: InstallUtil.exe /key=value ... <assembly.dll>
// It runs Install on every [RunInstaller(true)] Installer of the assembly, with the parameters in Context.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace InstallUtil
{
    class Program
    {
        static int Main(string[] args)
        {
            InstallContext context = new InstallContext();
            Assembly assembly = null;
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (arg.StartsWith("/") && eq > 0)
                    context.Parameters[arg.Substring(1, eq - 1).ToLowerInvariant()] = arg.Substring(eq + 1);
                else
                    assembly = Assembly.LoadFrom(arg);
            }
            if (assembly == null)
            {
                Console.WriteLine("usage: InstallUtil.exe /key=value ... <assembly>");
                return 2;
            }
            foreach (Type type in assembly.GetTypes())
            {
                RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (run == null || !run.RunInstaller || !typeof(Installer).IsAssignableFrom(type))
                    continue;
                Installer installer = (Installer)Activator.CreateInstance(type);
                installer.Context = context;
                installer.Install(new Hashtable());
                Console.WriteLine("installed " + type.FullName);
            }
            return 0;
        }
    }
}
