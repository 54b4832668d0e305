/*
 * Runs a desktop recorder that drives ffmpeg64.exe: one long recording goes to a timestamped file
 * in pathREC, and cut() copies the stretch since the previous cut into numbered files in pathCUT,
 * using ffprobe to read how long the growing recording is. Start/stop and cuts come from the
 * buttons, from schedule entries checked on each tick of mainTimer, or from other code through the
 * public static cut(), manMode, packet and status members. The static fields rID, cID, cutNumber,
 * fileName, start and next carry the recording state between those calls. mainTtimer_Tick repaints
 * every label from that shared state.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace AutoRecorder
{
    public partial class mainForm : Form
    {
        public static string fileSettings = "settings.xml";
        /// <summary>
        /// Process id of the main recording; 0 means no recording has been started or it was
        /// stopped.
        /// </summary>
        static int rID = 0;
        /// <summary>
        /// Process id of the most recently started cut process, used only to colour the CUT label.
        /// </summary>
        static int cID = 0;
        /// <summary>
        /// Base name shared by the recording and its cuts, set from the start time as
        /// dd-MM-yy_HH-mm-ss.
        /// </summary>
        static string fileName = "";
        public static string packet = " WAIT ";
        public static bool manMode = false;
        /// <summary>
        /// While true, cut() returns at once; debounceCut sets it and its timer clears it.
        /// </summary>
        static bool debonceTrigger = false;
        /// <summary>
        /// Cuts made in the current recording; 0 also tells Start64 that the process it starts is
        /// the main recording.
        /// </summary>
        static int cutNumber = 0;
        /// <summary>
        /// Blocks checkSchedule for one second after a schedule entry fires, so further timer ticks
        /// in that same second do not fire it again.
        /// </summary>
        private bool schedTrigger = false;
        public static string status = "";
        int index;
        /// <summary>
        /// Seconds from now until each schedule entry later today, or 86400 for entries already
        /// reached; index is the position of the smallest.
        /// </summary>
        int[] totalSeconds;

        /// <summary>
        /// Start and end offsets of the latest cut within the recording; next is kept so the
        /// following cut starts from it.
        /// </summary>
        static TimeSpan start = TimeSpan.Zero;
        static TimeSpan next = TimeSpan.Zero;

        public mainForm()
        {
            InitializeComponent();
            Sett.getSettings = Sett.getSettings.Load(fileSettings);
            // Kills every running ffmpeg64 process by name, including ones this form did not
            // start, so no leftover recording is running.
            foreach (var process in Process.GetProcessesByName("ffmpeg64"))
            {
                process.Kill();
                process.WaitForExit();
            }
            // A log_limit of 0 turns the size check off; otherwise the log is cleared once it
            // reaches that many bytes.
            if (Sett.getSettings.log_limit!=0 && File.Exists("logs.txt"))
            {
                if (new FileInfo("logs.txt").Length >= Sett.getSettings.log_limit)
                {
                    Log.clr();
                    Log.addSting("Логи были переполнены и очищены", 1);
                }
            }

            Log.addSting("Приложение загружено", 1);

            var toolTip1 = new ToolTip();
            toolTip1.AutoPopDelay = 10000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 10;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(settButton, "Настройки программы");
            toolTip1.SetToolTip(recState, "Состояние и ID основного процесса");
            toolTip1.SetToolTip(cutsNum, "Состояние и количество срезов");
            toolTip1.SetToolTip(tslValue, "Состояние меток и мнемоник");

            try
            {
                // If UDP cannot be opened, automatic mode is forced off and the mode button is
                // disabled, so cuts can only be made by hand or by the schedule.
                UDP.read();
            }
            catch
            {
                string str = "Не удалось подключиться к UDP: " + Sett.getSettings.udpPort;
                MessageBox.Show(str, Log.log_header[3], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log.addSting(str, 2);
                manMode = true;
                manModeButton.Enabled = false;
            }
        }
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the recording and any cut in progress by killing all ffmpeg64 processes before
            // the form closes.
            foreach (var process in Process.GetProcessesByName("ffmpeg64"))
            {
                process.Kill();
                process.WaitForExit();
            }
            Log.addSting("Приложение закрыто", 1);
        }
        /// <summary>
        /// Writes each stderr line of an ffmpeg64 process to the log at level 0.
        /// </summary>
        static void ProcessErrorHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            Log.addSting(outLine.Data, 0);
        }

        static void debounceCut()
        {
            debonceTrigger = true;
            // The Elapsed handler runs on a thread-pool thread, clears the flag and disposes the
            // timer, so the block lasts one interval of debonceTime ms.
            var tmr = new System.Timers.Timer();
            tmr.Interval = Sett.getSettings.debonceTime;
            tmr.Enabled = true;
            tmr.AutoReset = true;
            tmr.Start();
            tmr.Elapsed += new System.Timers.ElapsedEventHandler((sender, args) =>
            {
                debonceTrigger = false;
                tmr.Dispose();
            });
        }
        void debounceSched()
        {
            schedTrigger = true;
            var tmr = new System.Timers.Timer();
            tmr.Interval = 1000;    // Время таймера (в миллисекундах)
            tmr.Enabled = true;     // Стартуем!
            tmr.AutoReset = true;   // Будем ли мы запускать событие многократно или только один раз.
            tmr.Start();
            // Elapsed is attached after Start, which is fine because the first Elapsed comes no
            // sooner than 1000 ms later.
            tmr.Elapsed += new System.Timers.ElapsedEventHandler((sender, args) =>
            {
                schedTrigger = false;                       //После определленного времени снимаем запрет
                tmr.Dispose();
            });
        }
        /// <summary>
        /// Takes the path without extension and appends ".mp4". With -sexagesimal ffprobe prints
        /// H:MM:SS.ffffff; cutting at the last '.' leaves H:MM:SS, e.g. "0:01:23.456000" becomes
        /// "0:01:23". Output without a '.' makes Substring throw, and the result is null.
        /// </summary>
        static string GetVideoDuration(string file)
        {
            try
            {
                var prc = new Process();
                var startInfo = new ProcessStartInfo();
                startInfo.FileName = "ffprobe.exe";
                // The .mp4 extension is added here, so callers pass the path without it.
                startInfo.Arguments = "-i \"" + file + ".mp4\" -show_entries format=duration -v quiet -of csv=\"p=0\" -sexagesimal";
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                prc.StartInfo = startInfo;
                prc.Start();
                string output = prc.StandardOutput.ReadToEnd().Replace("\r\n", "");
                prc.WaitForExit();
                prc.Dispose();
                output = output.Substring(0, output.LastIndexOf("."));

                return output;
            }
            catch
            {
                Log.addSting("Не удалось определить длительность файла " + fileName + ".mp4", 2);

                return null;
            }
        }

        /// <summary>
        /// The same launcher serves recordings and cuts; only stderr is read, asynchronously, and
        /// lines go to the log.
        /// </summary>
        static void Start64(string arg)
        {
            try
            {
                var prc = new Process();
                var startInfo = new ProcessStartInfo();
                startInfo.FileName = "ffmpeg64.exe";
                startInfo.Arguments = arg;
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardOutput = false;
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                prc.ErrorDataReceived += new DataReceivedEventHandler(ProcessErrorHandler);
                prc.StartInfo = startInfo;
                prc.Start();
                prc.BeginErrorReadLine();
                // startREC resets cutNumber to 0 before calling, so its id lands in rID, while
                // cut() increments cutNumber first, so cut ids land in cID.
                if (cutNumber == 0) rID = prc.Id;
                else cID = prc.Id;
                Log.addSting("Запись файла " + fileName + "(" + cutNumber + ").mp4", 1);
            }
            catch
            {
                Log.addSting("Не удалось запустить процесс ffmpeg64", 2);
            }
        }
        /// <summary>
        /// Returns null for id 0 or when no process has that id, so a recording that exited by
        /// itself reads as stopped.
        /// </summary>
        Process IsRunning(int id)
        {
            if (id == 0) return null;
            return Process.GetProcesses().FirstOrDefault(pr => pr.Id == id);
        }
        void startREC()
        {
            // Does nothing while a recording is running, so the file name and cut count are never
            // reset mid-recording.
            if (IsRunning(rID) == null) {
                cutNumber = 0;
                fileName = DateTime.Now.ToString("dd-MM-yy_HH-mm-ss");
                string strArg = " " + Sett.getSettings.mainREC + " \"" + Sett.getSettings.pathREC + "\\" + fileName + ".mp4\"";
                recRestart.Text = "(запись) СТОП";
                Start64(strArg);
            }
        }
        void stopREC()
        {
            if (IsRunning(rID) != null) {
                // Before the recording is killed, one last cut saves the part after the previous
                // cut. This only happens when at least one cut was made and the debounce is not
                // active.
                if (cutNumber != 0) cut();
                Process.GetProcessById(rID).Kill();
                Process.GetProcessById(rID).WaitForExit();
                rID = 0;
                recRestart.Text = "(запись) СТАРТ";
                Log.addSting("Стоп записи файла " + fileName + "(" + cutNumber + ").mp4", 1);
            }
        }

        /// <summary>
        /// Each cut copies the range from start to next out of the recording without re-encoding.
        /// Example in automatic mode with deltaIn 1000 and deltaOut 2000: the first cut at duration
        /// 0:01:23 gives 00:00:00 to 00:01:25. A second cut at 0:03:10 then gives 00:01:26 to
        /// 00:03:12.
        /// </summary>
        public static void cut()
        {
            // No cut is made without a started recording or while debounced.
            if (rID == 0 || debonceTrigger) return;
            TimeSpan delta_start = TimeSpan.Zero;
            TimeSpan delta_end = TimeSpan.Zero;
            // In manual mode both margins stay zero, so each cut starts exactly where the previous
            // one ended.
            if (manMode == false) 
            {
                delta_start = TimeSpan.FromMilliseconds(Sett.getSettings.deltaIn);
                delta_end = TimeSpan.FromMilliseconds(Sett.getSettings.deltaOut);
            }
            if (cutNumber == 0) start = TimeSpan.Zero;
            else start = next + delta_start;
            string duration = GetVideoDuration(Sett.getSettings.pathREC + "\\" + fileName);
            // If ffprobe fails, the state is left untouched and no cut file is made.
            if (duration == null) return;
            next = TimeSpan.Parse(duration) + delta_end;
            cutNumber++;
            if (Sett.getSettings.debonceTime != 0) debounceCut();
            // A TimeSpan is written as hh:mm:ss, e.g. 00:01:25, which ffmpeg accepts for -ss and
            // -to.
            string strArg = " -i \"" + Sett.getSettings.pathREC + "\\" + fileName + ".mp4\" -loglevel error -ss " + start + " -to " + next + " -c copy \"" + 
                Sett.getSettings.pathCUT + "\\" + fileName + "(" + cutNumber + ").mp4\"";
            Start64(strArg);
        }

        private void recRestart_Click(object sender, EventArgs e)
        {
            // The button toggles on the real process state, not on its label text.
            if (IsRunning(rID) != null) stopREC();
            else startREC();
        }

        private void cutManual_Click(object sender, EventArgs e)
        {
            cut();
        }

        private void manModeButton_Click(object sender, EventArgs e)
        {
            manMode = !manMode;
            if (manMode) Log.addSting("Ручной режим нарезки", 1);
            else Log.addSting("Автоматический режим нарезки", 1);
        }

        private void settButton_Click(object sender, EventArgs e)
        {
            new settForm().ShowDialog();
        }
        private void checkSchedule()
        {
            // Rebuilt on every call so changes saved in settForm are picked up.
            totalSeconds = new int[Sett.getSettings.time.Count];
            for (int i = 0; i< Sett.getSettings.time.Count;i++)
            {
                TimeSpan t2 = TimeSpan.Parse(Sett.getSettings.time[i]);
                int hms1 = Convert.ToInt32(t2.TotalSeconds);
                int hms2 = Convert.ToInt32(DateTime.Now.TimeOfDay.TotalSeconds);
                // Example: at 10:00:00 (36000 s), an entry of 10:30:00 (37800 s) gives 1800;
                // entries at or before now give 86400.
                if ((hms2-hms1) < 0) totalSeconds[i] = hms1-hms2;
                else totalSeconds[i] = 86400; //24 часа в секундах            
                // Computed inside the loop, so after the last entry it covers the whole array;
                // ties go to the first entry.
                index = Array.IndexOf(totalSeconds, totalSeconds.Min());
                // Fires only when the current second equals the entry exactly. The action runs on
                // OK or when the box closes itself after 5000 ms, and not on Cancel.
                if (hms1 == hms2)
                {
                    // Set before the message box, which can block this handler for up to 5 s, so
                    // ticks during that second do not fire the entry again.
                    debounceSched();
                    DialogResult diaRes = AutoClosingMessageBox.Show("Автоматический " + Sett.getSettings.action[i] + " через 5 сек.",Log.log_header[4],5000,MessageBoxButtons.OKCancel,DialogResult.OK);
                    if (diaRes == DialogResult.OK)
                    {
                        if (Sett.getSettings.action[i] == settForm.actions[0]) startREC();
                        if (Sett.getSettings.action[i] == settForm.actions[1]) stopREC();
                        if (Sett.getSettings.action[i] == settForm.actions[2]) cut();

                        Log.addSting(Sett.getSettings.action[i], 4);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread on every mainTimer tick, with the default 100 ms interval since
        /// the designer sets none.
        /// </summary>
        private void mainTtimer_Tick(object sender, EventArgs e)
        {
            if (Sett.getSettings.schedulEnable && !schedTrigger) checkSchedule();
            if (IsRunning(rID) != null)
            {
                try
                {
                    // This shows the time since ffmpeg64 started.
                    time.Text = (DateTime.Now - Process.GetProcessById(rID).StartTime).ToString(@"hh\:mm\:ss\:ff");
                }
                catch { };
                time.ForeColor = Color.Red;
                recState.BackColor = Color.Green;
            }
            else
            {
                try
                {
                    TimeSpan delta;
                    // Shows zero when scheduling is off, the list is empty or every entry has
                    // already passed. If checkSchedule has not run yet, totalSeconds is null and
                    // the catch keeps the previous text.
                    if (!Sett.getSettings.schedulEnable || Sett.getSettings.time.Count == 0 || totalSeconds[index] == 86400) delta = TimeSpan.Zero;
                    else
                    {
                        TimeSpan t2 = TimeSpan.Parse(Sett.getSettings.time[index]);
                        // Before the entry this is negative, and the custom format drops the sign,
                        // so the label counts down to the next entry.
                        delta = DateTime.Now.TimeOfDay - t2;                        
                    }                    
                    time.Text = delta.ToString(@"hh\:mm\:ss\:ff");
                }
                catch { };

                time.ForeColor = Color.Lime;
                recState.BackColor = Color.Red;
                // A label that still reads STOP while no recording runs means ffmpeg64 exited by
                // itself, so the button is relabelled RESTART.
                if (recRestart.Text == "(запись) СТОП") recRestart.Text = "(запись) РЕСТАРТ";
            }

            recState.Text = "ID: " + rID;
            // The CUT label is red while the latest cut process is still running.
            if (IsRunning(cID) != null) cutsNum.BackColor = Color.Red;
            else cutsNum.BackColor = Color.Green;
            cutsNum.Text = "CUT: " + cutNumber;
            if (manMode)
            {
                cutManual.Enabled = true;
                manModeButton.Text = "(режим) АВТОМАТ";
                tslValue.BackColor = Color.Gray;
            }
            else
            {
                string str = mainForm.packet;
                // The label turns red for one tick whenever a new packet value arrives, then green
                // on the next tick while the value stays the same.
                if (str != tslValue.Text)
                {
                    tslValue.BackColor = Color.Red;
                    tslValue.Text = str;
                }
                else tslValue.BackColor = Color.Green;
                cutManual.Enabled = false;
                manModeButton.Text = "(режим) РУЧНОЙ";
            }
            // The status strip is written only when status has changed.
            if (toolStripStatusLabel.Text != status)
                toolStripStatusLabel.Text = status;
        }
    }
}
