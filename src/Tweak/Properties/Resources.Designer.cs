namespace Gibbed.DwarfFortress.Tweak.Properties
{
    /// <summary>
    /// Strongly-typed access to Resources.resx: the schemas GameVersionLoader validates with and
    /// the icons ModulePicker shows.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Gibbed.DwarfFortress.Tweak.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string VersionsSchema
        {
            get { return ResourceManager.GetString("VersionsSchema"); }
        }

        internal static string VersionDataSchema
        {
            get { return ResourceManager.GetString("VersionDataSchema"); }
        }

        internal static global::System.Drawing.Bitmap WebsiteIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WebsiteIcon"); }
        }

        internal static global::System.Drawing.Bitmap SelectProcessIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SelectProcessIcon"); }
        }

        internal static global::System.Drawing.Bitmap ActivateModuleIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ActivateModuleIcon"); }
        }

        internal static global::System.Drawing.Bitmap ExitIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ExitIcon"); }
        }

        internal static global::System.Drawing.Bitmap LogIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LogIcon"); }
        }

        internal static global::System.Drawing.Bitmap Bay12GamesIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Bay12GamesIcon"); }
        }

        internal static global::System.Drawing.Bitmap DwarfFortressWikiIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DwarfFortressWikiIcon"); }
        }

        internal static global::System.Drawing.Bitmap TweakIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TweakIcon"); }
        }
    }
}
