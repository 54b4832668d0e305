/*
 * Drives the real mainForm through its controls, files and UDP port, one xUnit test at a time.
 * Each test instance gets a fresh temporary directory that is also the current directory, so the
 * log, the settings file and the recordings land there and are deleted afterwards. The tests are
 * single-threaded, so Pump keeps the form's timers and invokes running by processing messages
 * while it polls for a condition. Answer plays the user for modal windows, since a modal loop
 * still runs Windows Forms timers on the same thread. ffmpeg64.exe and ffprobe.exe must be
 * startable by name.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// mainForm keeps its state in static fields and UDP binds its port once per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoRecorder.Tests
{
    public class AutoRecorderTests : IDisposable
    {
        /// <summary>
        /// Unique for each test instance, because xUnit builds a new instance for every test.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "autorecorder-" + Guid.NewGuid().ToString("N"));
        mainForm form;
        System.Windows.Forms.Timer user;

        public AutoRecorderTests()
        {
            Directory.CreateDirectory(dir);
            // The program's logs.txt is read relative to the current directory, as Log and the
            // first test show.
            Environment.CurrentDirectory = dir;
            // manMode is static, so a manual switch made by an earlier test would otherwise carry
            // over.
            mainForm.manMode = false;
            // A start without settings.xml writes the settings in memory, so each test starts from the defaults.
            Sett.getSettings = new settings();
        }

        public void Dispose()
        {
            // The answering timer is stopped first, so it cannot act on windows while the form
            // closes.
            if (user != null) user.Dispose();
            if (form != null && !form.IsDisposed) form.Close();
            // The current directory is moved out of dir first; Windows will not delete a directory
            // that is in use as the current one.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The log is read again on each access, so it includes lines written since the last check.
        /// </summary>
        string Log { get { return File.ReadAllText(Path.Combine(dir, "logs.txt")); } }

        settings Here()
        {
            // Recordings and cuts both go into dir, so Recording finds them and Dispose removes
            // them.
            return new settings { pathREC = dir, pathCUT = dir };
        }

        void Open(settings s)
        {
            // The false argument writes no backup, so the settings test can check that no .bak
            // appears until settForm saves.
            s.Save(mainForm.fileSettings, false);
            form = new mainForm();
            form.Show();
        }

        T Find<T>(string name) where T : Control
        {
            // Searches nested controls too. If nothing matches, indexing the empty result throws,
            // which fails the test.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Returns the final check, so a condition that becomes true right at the deadline still
        /// counts. With the default 15000 ms it makes roughly 750 rounds of 20 ms.
        /// </summary>
        static bool Pump(Func<bool> done, int ms = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Answers the program's modal windows as a user would: every 200 ms each open window but
        /// the main one is handed to answer.
        /// </summary>
        void Answer(Action<Form> answer)
        {
            user = new System.Windows.Forms.Timer { Interval = 200 };
            user.Tick += (sender, args) =>
            {
                // Takes a snapshot first, because answer may close forms, and changing OpenForms
                // during the loop would throw.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    if (open != form) answer(open);
            };
            user.Start();
        }

        string Recording()
        {
            // Waits for an .mp4 with content. Single then also asserts that exactly one .mp4
            // exists.
            Assert.True(Pump(() => Directory.GetFiles(dir, "*.mp4").Any(f => new FileInfo(f).Length > 0)));
            return Path.GetFileNameWithoutExtension(Directory.GetFiles(dir, "*.mp4").Single());
        }

        int RecordingId()
        {
            var state = Find<Label>("recState");
            Assert.True(Pump(() => state.Text != "ID: 0"));
            // Substring(4) skips "ID: ". For example, "ID: 5120" gives process id 5120, while "ID:
            // 0" means no recording yet.
            return int.Parse(state.Text.Substring(4));
        }

        static double Duration(string file)
        {
            // With these options ffprobe prints only the duration in seconds, as a bare number.
            var probe = Process.Start(new ProcessStartInfo("ffprobe.exe", "-v quiet -show_entries format=duration -of csv=p=0 \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            double seconds;
            // The invariant culture reads ffprobe's '.' decimal point. Output that cannot be
            // parsed leaves seconds at 0, so callers keep waiting.
            double.TryParse(probe.StandardOutput.ReadToEnd().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
            return seconds;
        }

        static bool Ended(int id)
        {
            return Process.GetProcesses().All(p => p.Id != id);
        }

        [Fact]
        public void StartWritesDefaultsClearsFullLogAndEndsStrayRecording()
        {
            // A log exactly log_limit bytes long must count as full and be cleared at start.
            File.WriteAllText("logs.txt", new string('x', new settings().log_limit));
            // A stray ffmpeg64 started before the form, which the form has to end while it starts
            // up.
            var stray = Process.Start(new ProcessStartInfo("ffmpeg64.exe", "-f decklink -i card -f null -") { UseShellExecute = false, RedirectStandardError = true });
            Assert.True(Pump(() => Process.GetProcessesByName("ffmpeg64").Length > 0));

            form = new mainForm();
            form.Show();

            Assert.True(stray.HasExited);
            // Counts only top-level controls, since Controls.Count does not include children.
            Assert.Equal(9, form.Controls.Count);
            Assert.Equal(new settings().mainREC, new settings().Load(mainForm.fileSettings).mainREC);
            Assert.DoesNotContain("xxx", Log);
            Assert.Contains("[INFORM] Логи были переполнены и очищены", Log);
            Assert.Contains("[INFORM] Приложение загружено", Log);
            var status = Find<StatusStrip>("statusStrip").Items[0];
            // The status text appears later, so it is pumped for instead of asserted at once.
            Assert.True(Pump(() => status.Text == "Приложение загружено"));
        }

        [Fact]
        public void StartWithTakenPortWarnsAndForcesManualMode()
        {
            int port;
            using (var taken = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // With ReuseAddress off and this socket bound for the whole test, the program's
                // bind to the same port has to fail.
                taken.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
                // Port 0 lets the system pick a free port, which is read back on the next line.
                taken.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                port = ((IPEndPoint)taken.LocalEndPoint).Port;
                new settings { udpPort = port }.Save(mainForm.fileSettings, false);
                // UDP binds once per process, so this start runs in a domain of its own.
                var domain = AppDomain.CreateDomain("taken port", null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    // StartInDomain derives from MarshalByRefObject, so Run executes in the new
                    // domain with its own statics and returns only a string.
                    var start = (StartInDomain)domain.CreateInstanceAndUnwrap(typeof(StartInDomain).Assembly.FullName, typeof(StartInDomain).FullName);
                    Assert.Equal("warned, manual, mode button disabled", start.Run(dir));
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            }
            // The log file is shared through dir, so the other domain's error line, with the port
            // number, is visible here.
            Assert.Contains("[ERRORS] Не удалось подключиться к UDP: " + port, Log);
        }

        [Fact]
        public void CloseWhileRecordingEndsFfmpeg()
        {
            Open(Here());
            Find<Button>("recRestart").PerformClick();
            // The id is read before closing, because the label goes away with the form.
            int id = RecordingId();

            form.Close();

            Assert.True(Ended(id));
            // EndsWith proves the close message is the last line written.
            Assert.EndsWith("[INFORM] Приложение закрыто" + Environment.NewLine, Log);
        }

        [Fact]
        public void RecordGrowsOneFileUntilStopped()
        {
            Open(Here());
            var button = Find<Button>("recRestart");
            button.PerformClick();
            string name = Recording();
            int id = RecordingId();
            // Six two-digit groups, joined by hyphens with an underscore in the middle.
            Assert.Matches(@"^\d\d-\d\d-\d\d_\d\d-\d\d-\d\d$", name);
            Assert.Equal("ffmpeg64", Process.GetProcessById(id).ProcessName);
            Assert.Contains("[INFORM] Запись файла " + name + "(0).mp4", Log);
            var file = new FileInfo(Path.Combine(dir, name + ".mp4"));
            long size = file.Length;
            // The file keeps growing while the recording runs.
            Assert.True(Pump(() => { file.Refresh(); return file.Length > size; }));

            button.PerformClick();

            Assert.True(Ended(id));
            Assert.Equal("(запись) СТАРТ", button.Text);
            Assert.Contains("[INFORM] Стоп записи файла " + name + "(0).mp4", Log);
            // Stopping adds no file of its own.
            Assert.Single(Directory.GetFiles(dir, "*.mp4"));
        }

        [Fact]
        public void RecordingThatEndsByItselfOffersRestart()
        {
            Open(Here());
            var button = Find<Button>("recRestart");
            button.PerformClick();
            // Ends ffmpeg64 from outside, so the form has to notice by itself and change its
            // button.
            Process.GetProcessById(RecordingId()).Kill();

            Assert.True(Pump(() => button.Text == "(запись) РЕСТАРТ"));
        }

        [Fact]
        public void ManualCutsFollowEachOtherAndStopCutsTheLast()
        {
            var s = Here();
            // No debounce, so the cut that stopping makes is not blocked by the manual cut just
            // before it.
            s.debonceTime = 0;
            Open(s);
            Find<Button>("manModeButton").PerformClick();
            var cut = Find<Button>("cutManual");
            Assert.True(Pump(() => cut.Enabled));
            Find<Button>("recRestart").PerformClick();
            string name = Recording();
            string rec = Path.Combine(dir, name + ".mp4");
            // At least two seconds are recorded first, so the first cut has content.
            Assert.True(Pump(() => Duration(rec) >= 2));

            cut.PerformClick();
            string first = Path.Combine(dir, name + "(1).mp4");
            Assert.True(Pump(() => File.Exists(first) && Find<Label>("cutsNum").Text == "CUT: 1" && Duration(first) > 0));
            // Recording length just after the cut. The first clip may exceed it only by the one
            // second of slack.
            double end = Duration(rec);
            // Waits so the final clip lasts at least the 0.5 s asserted below.
            Thread.Sleep(1500);
            // Stopping the recording makes the final cut, numbered (2).
            Find<Button>("recRestart").PerformClick();

            string last = Path.Combine(dir, name + "(2).mp4");
            Assert.True(Pump(() => File.Exists(last) && Duration(last) > 0));
            Assert.InRange(Duration(first), 1, end + 1);
            // The last clip spans from the end of the first to the end of the recording.
            Assert.InRange(Duration(last), 0.5, Duration(rec) - Duration(first) + 1);
            Assert.Contains("[INFORM] Стоп записи файла " + name + "(2).mp4", Log);
        }

        [Fact]
        public void TallyMarkerCutsInAutomaticModeOnceWithinDebounce()
        {
            var s = Here();
            s.umd = "1CAM1,1CAM2";
            s.debonceTime = 1500;
            Open(s);
            Find<Button>("recRestart").PerformClick();
            string name = Recording();
            Assert.True(Pump(() => Duration(Path.Combine(dir, name + ".mp4")) >= 2));

            using (var mixer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // A port unreachable reply fails the pending receive: it is logged and listening goes on.
                var client = (UdpClient)typeof(mainForm).Assembly.GetType("AutoRecorder.UDP").GetField("Client").GetValue(null);
                int closed;
                using (var gone = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0))) closed = ((IPEndPoint)gone.Client.LocalEndPoint).Port;
                client.Connect(IPAddress.Loopback, closed);
                client.Send(new byte[1], 1);
                Assert.True(Pump(() => Log.Contains("[ERRORS] System.Net.Sockets.SocketException")));
                // A connected UDP socket takes datagrams only from its peer, so it is pointed at
                // the mixer before the tally is sent.
                client.Connect((IPEndPoint)mixer.Client.LocalEndPoint);
                byte[] tally = Encoding.ASCII.GetBytes("\u0081\u00031CAM2           ");
                mixer.Send(tally, tally.Length, "127.0.0.1", s.udpPort);
                var label = Find<Label>("tslValue");
                Assert.True(Pump(() => label.Text == "CAM2" && File.Exists(Path.Combine(dir, name + "(1).mp4"))));
                // The same tally again, inside the 1500 ms debounce. It is logged a second time,
                // but it must not make cut (2).
                mixer.Send(tally, tally.Length, "127.0.0.1", s.udpPort);
                Assert.True(Pump(() => Log.Split('\n').Count(l => l.Contains("[TSLUMD]") && l.Contains("1CAM2")) == 2));
            }
            // Gives a late second cut time to appear before its absence is checked.
            Thread.Sleep(500);
            Assert.False(File.Exists(Path.Combine(dir, name + "(2).mp4")));
            Assert.True(Duration(Path.Combine(dir, name + "(1).mp4")) > 1);
        }

        [Fact]
        public void GearButtonSettingsAreSavedWithBackupAndBadTimeIsRefused()
        {
            Open(Here());
            string old = File.ReadAllText(mainForm.fileSettings);
            int step = 0;
            bool refused = false, reopened = false;
            Answer(open =>
            {
                var dialog = open as settForm;
                Func<string, Control> field = name => open.Controls.Find(name, true)[0];
                var grid = dialog == null ? null : (DataGridView)field("schedGrid");
                var save = dialog == null ? null : (Button)field("saveButton");
                // Step 0 edits the dialog, then saves with a time of "abc" that cannot be parsed.
                if (step == 0 && dialog != null)
                {
                    field("umdText").Text = "1CAM7,1CAM8";
                    ((NumericUpDown)field("deltaInNum")).Value = 500;
                    grid.Rows.Add("abc", settForm.actions[0]);
                    step = 1;
                    // The click is posted, so that the warning it shows is answered by a later tick.
                    open.BeginInvoke((Action)save.PerformClick);
                }
                else if (step == 1 && dialog == null && open.Text == "Настройки")
                {
                    step = 2;
                    open.Close();
                }
                else if (step == 2 && dialog != null)
                {
                    // The refused save must leave the file unchanged and must not have written a
                    // backup.
                    refused = File.ReadAllText(mainForm.fileSettings) == old && !File.Exists(mainForm.fileSettings + ".bak");
                    grid.Rows[0].Cells[0].Value = "10:00:00";
                    grid.Rows.Add("11:30:00", settForm.actions[2]);
                    step = 3;
                    // A direct click. The valid save closes the dialog, which lets the first
                    // settButton click return.
                    save.PerformClick();
                }
                else if (step == 4 && dialog != null)
                {
                    // Three rows are the two saved entries plus the grid's blank row for new
                    // entries.
                    reopened = field("umdText").Text == "1CAM7,1CAM8" && grid.Rows.Count == 3;
                    step = 5;
                    dialog.Close();
                }
            });

            // The settings dialog is modal, so this call returns only after the dialog has closed.
            Find<Button>("settButton").PerformClick();
            // Set between the two clicks, so the next tick treats the reopened dialog as step 4.
            step = 4;
            Find<Button>("settButton").PerformClick();

            Assert.Equal(5, step);
            Assert.True(refused);
            Assert.True(reopened);
            var saved = new settings().Load(mainForm.fileSettings);
            Assert.Equal("1CAM7,1CAM8", saved.umd);
            Assert.Equal(500, saved.deltaIn);
            Assert.Equal(new[] { "10:00:00", "11:30:00" }, saved.time);
            Assert.Equal(new[] { settForm.actions[0], settForm.actions[2] }, saved.action);
            Assert.Equal(old, File.ReadAllText(mainForm.fileSettings + ".bak"));
            // The dialog changed the shared instance in place, not just the file.
            Assert.Equal("1CAM7,1CAM8", Sett.getSettings.umd);
        }

        [Fact]
        public void ScheduleRunsUnansweredPromptAndDropsCancelledOne()
        {
            var s = Here();
            s.schedulEnable = true;
            // Two entries, 4 and 12 seconds from now, written as HH:mm:ss.
            s.time = new[] { 4, 12 }.Select(n => DateTime.Now.AddSeconds(n).ToString("HH:mm:ss")).ToList();
            s.action = new[] { settForm.actions[0], settForm.actions[1] }.ToList();
            Open(s);
            var prompts = new System.Collections.Generic.List<string>();
            Answer(box =>
            {
                string text = box.Controls.OfType<Label>().Single().Text;
                // The handler runs every 200 ms while a prompt stays open, so each prompt's text
                // is recorded once.
                if (box.Text != "[aSCHED] " || prompts.Contains(text)) return;
                prompts.Add(text);
                // The stop prompt is cancelled. The start prompt is left unanswered, and the log
                // and the running ffmpeg64 show that the start still ran.
                if (text.Contains(settForm.actions[1])) box.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.Cancel).PerformClick();
            });
            Assert.True(Pump(() => Find<Label>("time").Text.StartsWith("00:00:0") && Find<Label>("time").Text != "00:00:00:00"));

            // The 20 s limit covers the second entry, which is 12 s ahead.
            Assert.True(Pump(() => prompts.Count == 2 && Application.OpenForms.Cast<Form>().All(f => f.Text != "[aSCHED] "), 20000));

            Assert.Equal(new[] { "Автоматический старт через 5 сек.", "Автоматический стоп через 5 сек." }, prompts);
            Assert.Contains("[aSCHED] старт", Log);
            Assert.DoesNotContain("[aSCHED] стоп", Log);
            Assert.Equal("ffmpeg64", Process.GetProcessById(RecordingId()).ProcessName);
        }
    }

    public class StartInDomain : MarshalByRefObject
    {
        public string Run(string dir)
        {
            Environment.CurrentDirectory = dir;
            string warned = "not warned, ";
            // The warning is modal: this timer answers it as a user would.
            var user = new System.Windows.Forms.Timer { Interval = 200 };
            user.Tick += (sender, args) =>
            {
                // The break leaves the loop right after Close, so OpenForms is not enumerated
                // after it has changed.
                foreach (Form box in Application.OpenForms)
                    if (box.Text == "[TSLUMD] ") { warned = "warned, "; box.Close(); break; }
            };
            user.Start();
            // The constructor shows the warning itself, so the timer has to be running before it.
            var form = new mainForm();
            // Disposed as soon as the constructor returns, so it cannot answer anything later.
            user.Dispose();
            // Reads the static manMode in this domain, together with the state of the mode button.
            string mode = (mainForm.manMode ? "manual" : "automatic") + ", mode button " + (form.Controls.Find("manModeButton", true)[0].Enabled ? "enabled" : "disabled");
            form.Dispose();
            return warned + mode;
        }
    }
}
