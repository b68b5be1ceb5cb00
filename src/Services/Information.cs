using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace LanraTec.Services
{
    /// <summary>
    /// What the program knows of itself and the machine, for the log, the audit and About.
    /// </summary>
    public class Information
    {
        readonly Assembly _assembly = typeof(Information).Assembly;

        T Attribute<T>() where T : Attribute => _assembly.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();

        public string Title => Attribute<AssemblyTitleAttribute>()?.Title ?? "LanraTec Desktop";
        public string Company => Attribute<AssemblyCompanyAttribute>()?.Company ?? string.Empty;
        public string Copyright => Attribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;
        public string Trademark => Attribute<AssemblyTrademarkAttribute>()?.Trademark ?? string.Empty;
        public Version Version => _assembly.GetName().Version;
        public string Build => FileVersionInfo.GetVersionInfo(_assembly.Location).ProductVersion;
        public Version DotNetFrameworkVersion => Environment.Version;
        public string MachineName => Environment.MachineName;
        public string Session => Process.GetCurrentProcess().SessionId.ToString();
        /// <summary>
        /// A remote desktop session means several practitioners share this machine.
        /// </summary>
        public bool TerminalServer => System.Windows.Forms.SystemInformation.TerminalServerSession;
        public string WindowsUser => $"{Environment.UserDomainName}\\{Environment.UserName}";
        public OperatingSystem WindowsVersion => Environment.OSVersion;
    }
}
