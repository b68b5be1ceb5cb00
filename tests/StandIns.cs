using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LanraTec.Desktop;
using LanraTec.Services;
using Newtonsoft.Json.Linq;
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
        static readonly List<Process> _processes = new List<Process>();
        static readonly Dictionary<string, string> _variants = new Dictionary<string, string>();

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
            var data = Path.Combine(Folder, "data.json");
            File.Copy(Path.Combine(Root, "stubs", "LanraTecApi", "data.json"), data);
            ApiUrl = StartApi(data);
            var practice = Path.Combine(Root, "stubs", "PracticeSoftware", "bin", "Debug", "net48", "BestPractice");
            _processes.Add(Start(practice, $"\"{practice}.exe\" {ApiUrl}"));
            Program.Services = NewServices();
        }

        [OneTimeTearDown]
        public void Stop()
        {
            foreach (var process in _processes)
            {
                try { process.Kill(); } catch (InvalidOperationException) { }
            }
        }

        static Process Start(string fileName, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Drained, or a full pipe would stop the stand-in at its next log line.
            process.BeginOutputReadLine();
            return process;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Starts an API stand-in on a free port with the given data file; its address once it answers.
        /// </summary>
        static string StartApi(string data)
        {
            var port = FreePort();
            var url = $"http://127.0.0.1:{port}";
            _processes.Add(Start("mono", $"\"{Path.Combine(Root, "stubs", "LanraTecApi", "bin", "Debug", "net48", "LanraTecApi.exe")}\" {port} \"{data}\""));
            for (var i = 0; i < 100 && Api("desktop/GetPing", "{}", url) == null; i++)
            {
                Thread.Sleep(100);
            }
            return url;
        }

        /// <summary>
        /// The address of another API stand-in whose copy of the shipped data has the practice changed
        /// by the given JSON (e.g. {"Stopped":true}): the states the shipped data has not. One per change.
        /// </summary>
        public static string Variant(string practice)
        {
            if (!_variants.TryGetValue(practice, out var url))
            {
                var data = JObject.Parse(File.ReadAllText(Path.Combine(Root, "stubs", "LanraTecApi", "data.json")));
                ((JObject)data["Practice"]).Merge(JObject.Parse(practice), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                var file = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".json");
                File.WriteAllText(file, data.ToString());
                _variants[practice] = url = StartApi(file);
            }
            return url;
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
        public static string Api(string path, string json, string url = null)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers["PracticeToken"] = Token;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    return client.UploadString($"{url ?? ApiUrl}/{path}", json);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>
        /// The id of the record that the practice software's call to the stand-in answered.
        /// </summary>
        public static int Id(string json) => JObject.Parse(json).Value<int>("Id");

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
    /// <summary>
    /// Answers each modal window (a message box or a dialog) that opens while it lives, on that window's
    /// own thread, and keeps the text it showed: ShowDialog would otherwise block the test that opened it.
    /// </summary>
    public sealed class Modal : IDisposable
    {
        readonly Action<Form> _answer;
        readonly System.Threading.Timer _timer;
        readonly Dictionary<Form, int> _seen = new Dictionary<Form, int>();
        readonly List<string> _texts = new List<string>();

        public Modal(DialogResult result)
            : this(form => form.DialogResult = result)
        {
        }

        public Modal(Action<Form> answer)
        {
            _answer = answer;
            _timer = new System.Threading.Timer(state => Poll(), null, 100, 100);
        }

        /// <summary>
        /// What each answered window showed: a message box's message, else the window's title.
        /// </summary>
        public string[] Texts
        {
            get { lock (_texts) return _texts.ToArray(); }
        }

        void Poll()
        {
            try
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible && form.IsHandleCreated).ToArray())
                {
                    lock (_seen)
                    {
                        // Answered on the third tick it is seen, as a person would: a window closed
                        // the moment it shows can leave Mono waiting forever for it to be mapped.
                        _seen.TryGetValue(form, out var ticks);
                        _seen[form] = ++ticks;
                        if (ticks != 3)
                            continue;
                    }
                    form.BeginInvoke(new MethodInvoker(() => Answer(form)));
                }
            }
            catch (Exception)
            {
                // The forms changed while they were read (a timer's thread must not throw); the next
                // tick reads them again.
            }
        }

        void Answer(Form form)
        {
            var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string;
            lock (_texts) _texts.Add(text ?? form.Text);
            try
            {
                _answer(form);
            }
            catch (Exception exception)
            {
                // A failed answer must not leave the test blocked behind the window; its text shows
                // in the test's failure.
                lock (_texts) _texts.Add(exception.ToString());
                form.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose() => _timer.Dispose();
    }
}
