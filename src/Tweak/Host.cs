/*
 * Sets up the program's runtime environment from the directory of the executing assembly. The
 * constructor records the arguments, creates the ModulePicker whose Log is used for all messages,
 * discovers modules, and then loads versions.xml and the per-version data. If either load returns
 * false, it throws InvalidHostException. Modules are found by loading every DLL in the plugins
 * folder, picking exported types that implement IModule by name, and creating one instance of
 * each, keyed by its Id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Gibbed.DwarfFortress.Utilities;
using System.Windows.Forms;

namespace Gibbed.DwarfFortress.Tweak
{
    public class Host : IHost
    {
        /// <summary>
        /// Stored here only; nothing in this class reads it.
        /// </summary>
        public String[] Arguments;

        public String BasePath { get { return this._BasePath; } }
        protected String _BasePath;

        public ModulePicker ModulePicker { get { return this._ModulePicker; } }
        protected ModulePicker _ModulePicker;

        public GameVersionLoader VersionLoader { get { return this._VersionLoader; } }
        protected GameVersionLoader _VersionLoader;

        /// <summary>
        /// The same GameVersionLoader instance, exposed through its lookup interface.
        /// </summary>
        public IVersionFinder VersionFinder { get { return this.VersionLoader; } }

        protected Dictionary<Guid, IModule> _Modules = new Dictionary<Guid, IModule>();
        /// <summary>
        /// Builds a new array on every access.
        /// </summary>
        public IModule[] Modules { get { return this._Modules.Values.ToArray(); } }

        public Host(String[] args)
        {
            this.Arguments = args;

            this._BasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Must exist before CreateAvailableModules, which logs through its Log.
            this._ModulePicker = new ModulePicker(this);
            this._VersionLoader = new GameVersionLoader();

            this.CreateAvailableModules();

            if (this.VersionLoader.LoadVersions(this.ModulePicker.Log, Path.Combine(this.BasePath, "versions.xml")) == false)
            {
                throw new InvalidHostException("Failed to load versions.xml.");
            }

            if (this.VersionLoader.LoadAllVersionDefinitions(this.ModulePicker.Log, Path.Combine(this.BasePath, "versions")) == false)
            {
                throw new InvalidHostException("Could not load version specific data.");
            }
        }

        /// <summary>
        /// Collects loadable DLLs from the top level of each existing search path; missing folders
        /// and files that fail to load are skipped silently.
        /// </summary>
        private Assembly[] FindAssemblies(String[] searchPaths)
        {
            List<Assembly> assemblies = new List<Assembly>();

            foreach (String searchPath in searchPaths)
            {
                if (Directory.Exists(searchPath) == false)
                {
                    continue;
                }

                String[] fileNames = Directory.GetFiles(searchPath, "*.dll", SearchOption.TopDirectoryOnly);

                foreach (String fileName in fileNames)
                {
                    Assembly assembly;

                    try
                    {
                        assembly = Assembly.LoadFile(fileName);
                    }
                    catch
                    {
                        continue;
                    }

                    assemblies.Add(assembly);
                }
            }

            return assemblies.ToArray();
        }

        /// <summary>
        /// A TypeLoadException skips the rest of that assembly with a warning; other exceptions
        /// propagate.
        /// </summary>
        private Type[] FindModuleTypes(Assembly[] assemblies)
        {
            List<Type> types = new List<Type>();

            foreach (Assembly assembly in assemblies)
            {
                try
                {
                    foreach (Type type in assembly.GetExportedTypes())
                    {
                        // The interface is matched by its full name, case-sensitively.
                        if (type.GetInterface("Gibbed.DwarfFortress.Utilities.IModule", false) == null)
                        {
                            continue;
                        }
                        types.Add(type);
                    }
                }
                catch (TypeLoadException e)
                {
                    this.ModulePicker.Log.Add(LogLevel.Warning, "Could not load {0}, probably an old plugin: {1}",
                        Path.GetFileName(assembly.Location), e.Message);
                    continue;
                }
            }

            return types.ToArray();
        }

        protected void CreateAvailableModules()
        {
            List<String> searchPaths = new List<string>();
            searchPaths.Add(Path.Combine(this.BasePath, "plugins"));

            List<Assembly> assemblies = new List<Assembly>(this.FindAssemblies(searchPaths.ToArray()));
            // The host's own assembly is scanned first, so its modules win Id collisions against
            // plugins.
            assemblies.Insert(0, Assembly.GetExecutingAssembly());

            Type[] types = FindModuleTypes(assemblies.ToArray());

            foreach (Type type in types)
            {
                // CreateInstance needs a public parameterless constructor; a type whose instance
                // does not cast to this IModule is skipped.
                var candidate = Activator.CreateInstance(type) as IModule;

                if (candidate == null)
                {
                    continue;
                }

                Guid id = candidate.Id;

                // The first module registered under an Id keeps it; later ones are logged and
                // dropped.
                if (this._Modules.ContainsKey(id) == true)
                {
                    this.ModulePicker.Log.Add(LogLevel.Verbose, "Wanted to load module {0}, but Id collided with {1}.",
                        candidate.Name, this._Modules[id].Name);
                    continue;
                }

                this.ModulePicker.Log.Add(LogLevel.Verbose, "Loaded module {0} ({2}) in {1}.",
                    candidate.Name,
                    Path.GetFileName(type.Assembly.Location),
                    candidate.Id);

                this._Modules.Add(id, candidate);
            }

            this.ModulePicker.Log.Add(LogLevel.Verbose, "Loaded {0} modules.",
                this.Modules.Length);
        }
    }
}
