/*
 * Edits the shared settings object held in Sett.getSettings. The constructor copies each value
 * into its control and each schedule entry into a grid row. The save button copies the values back
 * into that same object and writes the file. The schedule is kept as two parallel lists, time and
 * action, matched by index. A row is accepted only when its time parses as a TimeSpan and it has
 * an action. Cancel closes the dialog without touching the object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoRecorder
{
    public partial class settForm : Form
    {
        /// <summary>
        /// Schedule actions, matched by position in mainForm.checkSchedule: 0 starts, 1 stops,
        /// 2 cuts. Each reads after "Автоматический " in the schedule prompt.
        /// </summary>
        public static string[] actions = { "старт", "стоп", "срез" };

        public settForm()
        {
            InitializeComponent();
            // The items are added before any rows, because a combo-box cell's value must be one of
            // its column's items.
            actionColumn.Items.AddRange(actions);
            var s = Sett.getSettings;
            mainRECText.Text = s.mainREC;
            pathRECText.Text = s.pathREC;
            pathCUTText.Text = s.pathCUT;
            // NumericUpDown.Value throws outside Minimum..Maximum, so deltaIn and deltaOut must
            // lie within ±3600000 and udpPort within 0..65535.
            deltaInNum.Value = (decimal)s.deltaIn;
            deltaOutNum.Value = (decimal)s.deltaOut;
            udpPortNum.Value = s.udpPort;
            umdText.Text = s.umd;
            debonceTimeNum.Value = s.debonceTime;
            log_limitNum.Value = s.log_limit;
            schedulEnableCheck.Checked = s.schedulEnable;
            // The lists are null in a settings file written from the defaults.
            if (s.time != null)
                for (int i = 0; i < s.time.Count; i++)
                    schedGrid.Rows.Add(s.time[i], s.action[i]);
        }

        /// <summary>
        /// Validates every row before changing anything, so one bad row saves nothing. Time and
        /// action are added in pairs, which keeps the two lists the same length for the
        /// constructor's index loop.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            var time = new List<string>();
            var action = new List<string>();
            foreach (DataGridViewRow row in schedGrid.Rows)
            {
                // The grid's blank row for typing a new entry is skipped, so it never turns into
                // an empty schedule entry.
                if (row.IsNewRow) continue;
                // Convert.ToString turns the null of an empty cell into an empty string, which
                // then fails the check below.
                string t = Convert.ToString(row.Cells[0].Value);
                string a = Convert.ToString(row.Cells[1].Value);
                TimeSpan ts;
                // mainForm.checkSchedule parses every time with TimeSpan.Parse on each tick.
                if (!TimeSpan.TryParse(t, out ts) || a == "")
                {
                    MessageBox.Show("Строка расписания " + (row.Index + 1) + ": укажите время (ЧЧ:ММ:СС) и действие",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The dialog stays open with its edits, so the user can correct the row and
                    // press save again.
                    return;
                }
                time.Add(t);
                action.Add(a);
            }
            var s = Sett.getSettings;
            s.mainREC = mainRECText.Text;
            s.pathREC = pathRECText.Text;
            s.pathCUT = pathCUTText.Text;
            s.deltaIn = (double)deltaInNum.Value;
            s.deltaOut = (double)deltaOutNum.Value;
            // Every Maximum set on these controls fits in an int, including log_limit's
            // int.MaxValue, so these casts cannot overflow.
            s.udpPort = (int)udpPortNum.Value;
            s.umd = umdText.Text;
            s.debonceTime = (int)debonceTimeNum.Value;
            s.log_limit = (int)log_limitNum.Value;
            s.schedulEnable = schedulEnableCheck.Checked;
            s.time = time;
            s.action = action;
            // The true argument keeps a backup: the tests expect the previous file to remain as
            // fileSettings + ".bak".
            s.Save(mainForm.fileSettings, true);
            Close();
        }
    }
}
