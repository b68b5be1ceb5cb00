using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LanraTec.Desktop;
using LanraTec.Services;
using NUnit.Framework;

namespace LanraTec.Desktop.Tests
{
    /// <summary>
    /// Starts the API stand-in on a free 127.0.0.1 port with its own copy of the shipped data, and the
    /// practice software stand-in under its launcher, as run.sh does; then points Program.Services at
    /// them with the settings a first run's Settings window takes.
    /// </summary>
    [SetUpFixture]
    public class StandIns
    {
        public const string Token = "3c7e9a41-5b2d-4f86-9e10-b8d2c6a4f173";
        static Process _api, _practice;

        public static string Root { get; } = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", ".."));
        public static string Folder { get; private set; }
        public static string ApiUrl { get; private set; }
        public static string Feed => Path.Combine(Folder, "feed");

        [OneTimeSetUp]
        public void Start()
        {
            Folder = Path.Combine(Path.GetTempPath(), "lanratec-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Directory.CreateDirectory(Feed);
            File.WriteAllText(Path.Combine(Feed, "RELEASES"), string.Empty);
            // Documents/LanraTec/Reports and the settings land in the test folder, not the user's.
            Environment.SetEnvironmentVariable("HOME", Folder);
            var data = Path.Combine(Folder, "data.json");
            File.Copy(Path.Combine(Root, "stubs", "LanraTecApi", "data.json"), data);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ApiUrl = $"http://127.0.0.1:{port}";

            _api = Start("mono", $"\"{Path.Combine(Root, "stubs", "LanraTecApi", "bin", "Debug", "net48", "LanraTecApi.exe")}\" {port} \"{data}\"");
            var practice = Path.Combine(Root, "stubs", "PracticeSoftware", "bin", "Debug", "net48", "BestPractice");
            _practice = Start(practice, $"\"{practice}.exe\" {ApiUrl}");
            for (var i = 0; i < 100 && Api("desktop/GetPing", "{}") == null; i++)
            {
                Thread.Sleep(100);
            }
            Program.Services = NewServices();
        }

        [OneTimeTearDown]
        public void Stop()
        {
            foreach (var process in new[] { _api, _practice })
            {
                try { process.Kill(); } catch (InvalidOperationException) { }
            }
        }

        static Process Start(string fileName, string arguments)
        {
            return Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
        }

        /// <summary>
        /// Fresh services with saved settings for practice 1001 and practitioner 1, in a new folder.
        /// </summary>
        public static LanraTecServices NewServices(int practitionerId = 1)
        {
            var services = new LanraTecServices(new Files(Path.Combine(Folder, Guid.NewGuid().ToString("N"))));
            var settings = services.DesktopSettings;
            settings.ApiUrl = ApiUrl;
            settings.PracticeID = 1001;
            settings.PracticeName = "Riverside Family Practice";
            settings.PracticeToken = Token;
            settings.Connection = "Data Source=127.0.0.1;Initial Catalog=BPSPatients;User ID=BPSRAWDATA";
            // The start's update check reads an empty local feed, never the built-in addresses.
            settings.UpdateUrl = Feed;
            services.PractitionerSettings.PractitionerId = practitionerId;
            services.PractitionerSettings.PractitionerName = "Dr Test";
            services.SaveSettings(settings);
            services.Files.SaveSettings(services.PractitionerSettings);
            return services;
        }

        /// <summary>
        /// Posts straight to the API stand-in (as the practice software does); null when it does not answer.
        /// </summary>
        public static string Api(string path, string json)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers["PracticeToken"] = Token;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    return client.UploadString($"{ApiUrl}/{path}", json);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>
        /// Calls a private member of the program's own forms, as their event wiring does.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                foreach (var info in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (info.Name == method && info.GetParameters().Length == args.Length && !info.IsGenericMethodDefinition)
                    {
                        return info.Invoke(target is Type ? null : target, args);
                    }
                }
            }
            throw new MissingMethodException(target.ToString(), method);
        }

        public static T Field<T>(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>
        /// Runs the message loop until the condition holds, so workers complete and forms show.
        /// </summary>
        public static bool Until(Func<bool> condition, int milliseconds = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Closes every open form, so each test starts from an empty screen.
        /// </summary>
        public static void CloseForms()
        {
            for (var i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Application.OpenForms[i].Close();
            }
            Application.DoEvents();
        }
    }
}
