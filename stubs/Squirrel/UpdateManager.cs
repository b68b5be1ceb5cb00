// Stand-in for squirrel.windows' UpdateManager (no registry here serves it), with only the members
// SidebarForm.UpdateAppAsync calls. It reads the RELEASES list of a feed (a folder or an http(s) address),
// reports the full packages newer than the running program, and UpdateApp fetches the newest one into the
// packages folder. Installing that package (unpacking it into a new app folder, moving shortcuts) is the
// installer's work and is not rebuilt here; RestartApp therefore starts the program that is already there.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Squirrel
{
    /// <summary>Only the constructor's parameter type; downloads use HttpClient.</summary>
    public interface IFileDownloader
    {
    }

    /// <summary>One line of a RELEASES file: <c>SHA1 file-name size</c>.</summary>
    public class ReleaseEntry
    {
        // Squirrel package names read <id>-<version>-full.nupkg (or -delta.nupkg).
        private static readonly Regex PackageName = new Regex(@"-(\d+(?:\.\d+){1,3})-(full|delta)\.nupkg$", RegexOptions.IgnoreCase);

        public string SHA1 { get; private set; }
        public string Filename { get; private set; }
        public long Filesize { get; private set; }
        public Version Version { get; private set; }
        internal bool IsDelta { get; private set; }

        internal static ReleaseEntry Parse(string line)
        {
            var parts = line.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);
            var match = parts.Length == 3 ? PackageName.Match(parts[1]) : Match.Empty;
            if (!match.Success || !long.TryParse(parts[2], out var size))
            {
                throw new FormatException("Not a RELEASES line: " + line);
            }
            return new ReleaseEntry
            {
                SHA1 = parts[0],
                Filename = parts[1],
                Filesize = size,
                Version = Version.Parse(match.Groups[1].Value),
                IsDelta = match.Groups[2].Value.Equals("delta", StringComparison.OrdinalIgnoreCase)
            };
        }
    }

    public class UpdateInfo
    {
        /// <summary>The releases newer than the running program, oldest first, so the newest is last.</summary>
        public List<ReleaseEntry> ReleasesToApply { get; } = new List<ReleaseEntry>();
    }

    public class UpdateManager : IDisposable
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly string _feed;
        private readonly string _packages;

        /// <param name="urlOrPath">The feed: a folder or an http(s) address holding RELEASES and the packages.</param>
        /// <param name="applicationName">Unused: the program is the entry assembly.</param>
        /// <param name="rootDirectory">Where the packages folder goes; the entry assembly's folder when null.</param>
        /// <param name="urlDownloader">Unused.</param>
        public UpdateManager(string urlOrPath, string applicationName, string rootDirectory, IFileDownloader urlDownloader)
        {
            _feed = urlOrPath.TrimEnd('/', '\\');
            _packages = Path.Combine(rootDirectory ?? ProgramFolder, "packages");
        }

        // A host without an entry assembly (a test runner's domain) counts as this assembly.
        private static Assembly Program => Assembly.GetEntryAssembly() ?? typeof(UpdateManager).Assembly;

        private static string ProgramFolder => Path.GetDirectoryName(Program.Location);

        private bool IsHttp => _feed.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                               _feed.StartsWith("https://", StringComparison.OrdinalIgnoreCase);

        public async Task<UpdateInfo> CheckForUpdate()
        {
            // ConfigureAwait(false) throughout: the caller waits on UpdateApp with .Result on the UI thread.
            var releases = IsHttp
                ? await Http.GetStringAsync(_feed + "/RELEASES").ConfigureAwait(false)
                : File.ReadAllText(Path.Combine(_feed, "RELEASES"));
            // A package fetched earlier stands for the release the installer puts in place, so the program
            // that restarts after an update is not offered the same release again.
            var fetched = Directory.Exists(_packages)
                ? Directory.GetFiles(_packages, "*-full.nupkg").Select(file => ReleaseEntry.Parse("- " + Path.GetFileName(file) + " 0").Version)
                : Enumerable.Empty<Version>();
            var current = fetched.Concat(new[] { Program.GetName().Version }).Select(Normalize).Max();
            var info = new UpdateInfo();
            // A delta needs the installed full package to apply against, which this stand-in does not keep,
            // so only full packages count.
            info.ReleasesToApply.AddRange(releases.Split('\r', '\n')
                                                  .Where(line => !string.IsNullOrWhiteSpace(line))
                                                  .Select(ReleaseEntry.Parse)
                                                  .Where(entry => !entry.IsDelta && Normalize(entry.Version) > current)
                                                  .OrderBy(entry => Normalize(entry.Version)));
            return info;
        }

        /// <summary>
        /// Fetches the newest release's package into the packages folder and checks its size and SHA1
        /// against RELEASES. Returns null when nothing is newer.
        /// </summary>
        public async Task<ReleaseEntry> UpdateApp()
        {
            var newest = (await CheckForUpdate().ConfigureAwait(false)).ReleasesToApply.LastOrDefault();
            if (newest == null)
            {
                return null;
            }
            Directory.CreateDirectory(_packages);
            var target = Path.Combine(_packages, newest.Filename);
            if (IsHttp)
            {
                using (var response = await Http.GetAsync(_feed + "/" + newest.Filename).ConfigureAwait(false))
                using (var file = File.Create(target))
                {
                    response.EnsureSuccessStatusCode();
                    await response.Content.CopyToAsync(file).ConfigureAwait(false);
                }
            }
            else
            {
                File.Copy(Path.Combine(_feed, newest.Filename), target, true);
            }
            string sha1;
            using (var file = File.OpenRead(target))
            using (var hash = SHA1.Create())
            {
                sha1 = BitConverter.ToString(hash.ComputeHash(file)).Replace("-", "");
            }
            if (new FileInfo(target).Length != newest.Filesize || !sha1.Equals(newest.SHA1, StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(target);
                throw new InvalidDataException(newest.Filename + " does not match its size and SHA1 in RELEASES.");
            }
            return newest;
        }

        /// <summary>
        /// Starts the program file of that name from the entry assembly's folder (under Mono, through the
        /// same mono) and ends this process.
        /// </summary>
        public static void RestartApp(string exeToStart)
        {
            var exe = Path.Combine(ProgramFolder, exeToStart ?? Path.GetFileName(Program.Location));
            var start = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + exe + "\"")
                : new ProcessStartInfo(exe);
            start.UseShellExecute = false;
            Process.Start(start);
            // As the real RestartApp does: no form gets a say, so nothing can hold the old process open.
            Environment.Exit(0);
        }

        public void Dispose()
        {
        }

        // 1.2.0 and 1.2.0.0 are the same release: missing parts count as 0.
        private static Version Normalize(Version version)
        {
            return new Version(version.Major, version.Minor, Math.Max(0, version.Build), Math.Max(0, version.Revision));
        }
    }
}
