/*
 * Edits one schedule record in a modal dialog: the Load handler fills the controls from a stored
 * record, or from defaults when the record is new or can't be read, and btn_ok_Click reads the
 * controls back into a new ScheduleRecord and saves it through ScheduleStore. ScheduleId must be
 * set before the form is shown, since Load reads it once. The seven day checkboxes map to bits 0–6
 * of Days through _Days, in the same order for loading and saving. _FillNameList binds the name
 * combo to an id/name table, and the selected id becomes the record's Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using App.Text;
using AudioCore;

namespace recorder
{
    public partial class FormScheduleEdit : Form
    {
        /// <summary>
        /// Zero means a new record; any positive value is loaded in Load and sent back as Id on
        /// save.
        /// </summary>
        int _id = 0;
        /// <summary>
        /// Lets the designer serialize ScheduleId along with the form's other settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ScheduleId
        {
            get { return _id; }
            set { _id = value; }
        }

        private IContainer components;
        private Label lb_schedule_name;
        private GroupBox gb_date;
        private DateTimePicker dtm_date_to;
        private RadioButton ck_week;
        private RadioButton ck_daily;
        private RadioButton ck_hour_from_to;
        private GroupBox gb_time;
        private DateTimePicker dtm_time_from;
        private DateTimePicker dtm_time_to;
        private Label lb_to_time;
        private Label lb_from_time;
        private Label lb_day_of_week;
        private ComboBox lb_schedule;
        private Label lb_date_to;
        private ComboBox cb_basic_action;
        private Label lb_basic_action;
        private TextBox txt_path;
        private Button btn_ok;
        private Button btn_cancel;
        private TextBox txt_message;
        private Button btn_browse;
        private CheckBox ck_sun;
        private CheckBox ck_mon;
        private CheckBox ck_tue;
        private CheckBox ck_wed;
        private CheckBox ck_thu;
        private CheckBox ck_fri;
        private CheckBox ck_sat;
        private FolderBrowserDialog folderBrowserDialog;


        public FormScheduleEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The array order is the bit order of Days: index 0 is Sunday and bit 0, index 6 is
        /// Saturday and bit 6.
        /// </summary>
        CheckBox[] _Days()
        {
            return new CheckBox[] { ck_sun, ck_mon, ck_tue, ck_wed, ck_thu, ck_fri, ck_sat };
        }

        private void FormScheduleEdit_Load(object sender, EventArgs e)
        {
            // Rounds up to the next whole hour: at 14:37 this gives 15:00, and TimeTo below
            // becomes 16:00; at 23:37 it gives 00:00 and 01:00.
            DateTime next = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            // Defaults for a new record: all seven day bits set, end date today and the output
            // folder from AudioSettings.
            ScheduleRecord item = new ScheduleRecord { Days = 0x7F, DateTo = DateTime.Today, TimeFrom = next.TimeOfDay, TimeTo = next.AddHours(1).TimeOfDay, Folder = AudioSettings.Instance().GetOutputDirectory() };

            ScheduleStore dbUtils = new ScheduleStore();
            if (_id > 0 && dbUtils.Open() == 0)
            {
                // A null result from fcGet keeps the defaults above, so the dialog still opens.
                item = dbUtils.fcGet(_id) ?? item;
                dbUtils.Close();
            }

            // A Kind outside 0–2 leaves every radio button unchecked, and saving then stores Kind
            // 0.
            ck_hour_from_to.Checked = item.Kind == 0;
            ck_daily.Checked = item.Kind == 1;
            ck_week.Checked = item.Kind == 2;
            for (int i = 0; i < 7; i++)
            {
                // For example Days = 0x03 checks only Sunday and Monday.
                _Days()[i].Checked = (item.Days & (1 << i)) != 0;
            }
            dtm_date_to.Value = item.DateTo;
            dtm_time_from.Value = DateTime.Today + item.TimeFrom;
            dtm_time_to.Value = DateTime.Today + item.TimeTo;
            cb_basic_action.SelectedIndex = item.Action;
            txt_message.Text = item.Message;
            txt_path.Text = item.Folder;
            _FillNameList(item.Name);
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            ScheduleRecord item = new ScheduleRecord { Id = _id };
            item.Kind = ck_week.Checked ? 2 : ck_daily.Checked ? 1 : 0;
            for (int i = 0; i < 7; i++)
            {
                // Rebuilds the mask from zero, so a cleared box removes its bit.
                item.Days |= _Days()[i].Checked ? 1 << i : 0;
            }
            item.DateTo = dtm_date_to.Value.Date;
            // Seconds are dropped, so stored times are whole minutes.
            item.TimeFrom = new TimeSpan(dtm_time_from.Value.Hour, dtm_time_from.Value.Minute, 0);
            item.TimeTo = new TimeSpan(dtm_time_to.Value.Hour, dtm_time_to.Value.Minute, 0);
            // SelectedValue is the id column set as ValueMember in _FillNameList; an empty combo
            // stores "".
            item.Name = lb_schedule.SelectedValue as string ?? "";
            item.Action = cb_basic_action.SelectedIndex;
            item.Message = txt_message.Text;
            item.Folder = txt_path.Text;

            ScheduleStore dbUtils = new ScheduleStore();
            if (dbUtils.Open() == 0)
            {
                dbUtils.fSave(item);
                dbUtils.Close();
            }
            else
            {
                // btn_ok has DialogResult OK, which would close the form; resetting it to None
                // keeps the dialog open when Open returns nonzero, and the caller only refreshes
                // on OK.
                DialogResult = DialogResult.None;
            }
        }

        private void cancel_Click(object sender, EventArgs e)
        {
        }

        private void ck_hour_from_to_CheckedChanged(object sender, EventArgs e)
        {
            dtm_date_to.Visible = false;
        }

        private void ck_daily_CheckedChanged(object sender, EventArgs e)
        {
            dtm_date_to.Visible = false;
        }

        /// <summary>
        /// Only the weekly kind shows the end-date picker; each handler also runs when its button
        /// is unchecked.
        /// </summary>
        private void ck_week_CheckedChanged(object sender, EventArgs e)
        {
            dtm_date_to.Visible = true;
        }

        private void btn_browse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = txt_path.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string folder = folderBrowserDialog.SelectedPath;
                // A trailing separator is appended only when the chosen path doesn't already end
                // in a backslash.
                if (folder[folder.Length - 1] != '\\')
                {
                    folder = folder + StringTable.TableString47();
                }
                txt_path.Text = folder;
            }
        }

        void _FillNameList(string selectedId)
        {
            lb_schedule.Items.Clear();

            DataTable tableSchedule = new DataTable();

            DataColumn idColumn = new DataColumn(AudioSettings.KEY_COLUMN_ID, typeof(string));
            DataColumn nameColumn = new DataColumn(AudioSettings.KEY_COLUMN_NAME, typeof(string));
            tableSchedule.Columns.Add(idColumn);
            tableSchedule.Columns.Add(nameColumn);


            int nSel = -1;
            int nIndex = 0;

            // The localized string is passed to fcGetUserList together with the fixed argument 1.
            string sUserName = AudioSettings.Instance().GetLocalizedString(StringTable.TableString236());


            Dictionary<string, string> dict = Lookup.Instance().fcGetUserList(1, sUserName);

            foreach (KeyValuePair<string, string> item in dict)
            {
                string id = item.Key;
                string sName = item.Value;

                DataRow row = tableSchedule.NewRow();
                row[AudioSettings.KEY_COLUMN_ID] = id;
                row[AudioSettings.KEY_COLUMN_NAME] = sName;

                tableSchedule.Rows.Add(row);

                nIndex++;
                // nSel ends as the zero-based row of the matching id: for ids "a", "b", "c" and
                // selectedId "b", nSel is 1.
                if (selectedId.CompareTo(id) == 0)
                {
                    nSel = nIndex - 1;
                }
            }

            // DisplayMember and ValueMember are set before DataSource so the binding picks up both
            // columns.
            lb_schedule.DisplayMember = AudioSettings.KEY_COLUMN_NAME;
            lb_schedule.ValueMember = AudioSettings.KEY_COLUMN_ID;

            lb_schedule.DataSource = tableSchedule;

            // A match on row 0 gives nSel 0 and falls to the else branch, which also selects row
            // 0; no match selects row 0 as well.
            if (nSel > 0 && nSel < lb_schedule.Items.Count)
            {
                lb_schedule.SelectedIndex = nSel;
            }
            else 
            if (lb_schedule.Items.Count > 0)
            {
                lb_schedule.SelectedIndex = 0;
            }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form always releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScheduleEdit));
            lb_schedule_name = new Label();
            gb_date = new GroupBox();
            ck_sun = new CheckBox();
            ck_mon = new CheckBox();
            ck_tue = new CheckBox();
            ck_wed = new CheckBox();
            ck_thu = new CheckBox();
            ck_fri = new CheckBox();
            ck_sat = new CheckBox();
            dtm_date_to = new DateTimePicker();
            ck_week = new RadioButton();
            ck_daily = new RadioButton();
            ck_hour_from_to = new RadioButton();
            gb_time = new GroupBox();
            dtm_time_from = new DateTimePicker();
            dtm_time_to = new DateTimePicker();
            lb_to_time = new Label();
            lb_from_time = new Label();
            lb_day_of_week = new Label();
            lb_schedule = new ComboBox();
            lb_date_to = new Label();
            cb_basic_action = new ComboBox();
            lb_basic_action = new Label();
            txt_path = new TextBox();
            btn_ok = new Button();
            btn_cancel = new Button();
            txt_message = new TextBox();
            btn_browse = new Button();
            folderBrowserDialog = new FolderBrowserDialog();
            gb_date.SuspendLayout();
            gb_time.SuspendLayout();
            SuspendLayout();
            // 
            // lb_schedule_name
            // 
            resources.ApplyResources(lb_schedule_name, "lb_schedule_name");
            lb_schedule_name.Name = "lb_schedule_name";
            // 
            // gb_date
            // 
            gb_date.Controls.Add(ck_sun);
            gb_date.Controls.Add(ck_mon);
            gb_date.Controls.Add(ck_tue);
            gb_date.Controls.Add(ck_wed);
            gb_date.Controls.Add(ck_thu);
            gb_date.Controls.Add(ck_fri);
            gb_date.Controls.Add(ck_sat);
            gb_date.Controls.Add(dtm_date_to);
            gb_date.Controls.Add(ck_week);
            gb_date.Controls.Add(ck_daily);
            gb_date.Controls.Add(ck_hour_from_to);
            resources.ApplyResources(gb_date, "gb_date");
            gb_date.Name = "gb_date";
            gb_date.TabStop = false;
            // 
            // ck_sun
            // 
            resources.ApplyResources(ck_sun, "ck_sun");
            ck_sun.Name = "ck_sun";
            ck_sun.UseVisualStyleBackColor = true;
            // 
            // ck_mon
            // 
            resources.ApplyResources(ck_mon, "ck_mon");
            ck_mon.Name = "ck_mon";
            ck_mon.UseVisualStyleBackColor = true;
            // 
            // ck_tue
            // 
            resources.ApplyResources(ck_tue, "ck_tue");
            ck_tue.Name = "ck_tue";
            ck_tue.UseVisualStyleBackColor = true;
            // 
            // ck_wed
            // 
            resources.ApplyResources(ck_wed, "ck_wed");
            ck_wed.Name = "ck_wed";
            ck_wed.UseVisualStyleBackColor = true;
            // 
            // ck_thu
            // 
            resources.ApplyResources(ck_thu, "ck_thu");
            ck_thu.Name = "ck_thu";
            ck_thu.UseVisualStyleBackColor = true;
            // 
            // ck_fri
            // 
            resources.ApplyResources(ck_fri, "ck_fri");
            ck_fri.Name = "ck_fri";
            ck_fri.UseVisualStyleBackColor = true;
            // 
            // ck_sat
            // 
            resources.ApplyResources(ck_sat, "ck_sat");
            ck_sat.Name = "ck_sat";
            ck_sat.UseVisualStyleBackColor = true;
            // 
            // dtm_date_to
            // 
            resources.ApplyResources(dtm_date_to, "dtm_date_to");
            dtm_date_to.Name = "dtm_date_to";
            // 
            // ck_week
            // 
            resources.ApplyResources(ck_week, "ck_week");
            ck_week.Name = "ck_week";
            ck_week.UseVisualStyleBackColor = true;
            ck_week.CheckedChanged += new EventHandler(ck_week_CheckedChanged);
            // 
            // ck_daily
            // 
            resources.ApplyResources(ck_daily, "ck_daily");
            ck_daily.Name = "ck_daily";
            ck_daily.UseVisualStyleBackColor = true;
            ck_daily.CheckedChanged += new EventHandler(ck_daily_CheckedChanged);
            // 
            // ck_hour_from_to
            // 
            resources.ApplyResources(ck_hour_from_to, "ck_hour_from_to");
            ck_hour_from_to.Checked = true;
            ck_hour_from_to.Name = "ck_hour_from_to";
            ck_hour_from_to.TabStop = true;
            ck_hour_from_to.UseVisualStyleBackColor = true;
            ck_hour_from_to.CheckedChanged += new EventHandler(ck_hour_from_to_CheckedChanged);
            // 
            // gb_time
            // 
            gb_time.Controls.Add(dtm_time_from);
            gb_time.Controls.Add(dtm_time_to);
            gb_time.Controls.Add(lb_to_time);
            gb_time.Controls.Add(lb_from_time);
            resources.ApplyResources(gb_time, "gb_time");
            gb_time.Name = "gb_time";
            gb_time.TabStop = false;
            // 
            // dtm_time_from
            // 
            dtm_time_from.Format = DateTimePickerFormat.Time;
            resources.ApplyResources(dtm_time_from, "dtm_time_from");
            dtm_time_from.Name = "dtm_time_from";
            dtm_time_from.ShowUpDown = true;
            // 
            // dtm_time_to
            // 
            dtm_time_to.Format = DateTimePickerFormat.Time;
            resources.ApplyResources(dtm_time_to, "dtm_time_to");
            dtm_time_to.Name = "dtm_time_to";
            dtm_time_to.ShowUpDown = true;
            // 
            // lb_to_time
            // 
            resources.ApplyResources(lb_to_time, "lb_to_time");
            lb_to_time.Name = "lb_to_time";
            // 
            // lb_from_time
            // 
            resources.ApplyResources(lb_from_time, "lb_from_time");
            lb_from_time.Name = "lb_from_time";
            // 
            // lb_day_of_week
            // 
            resources.ApplyResources(lb_day_of_week, "lb_day_of_week");
            lb_day_of_week.Name = "lb_day_of_week";
            // 
            // lb_schedule
            // 
            lb_schedule.DropDownStyle = ComboBoxStyle.DropDownList;
            lb_schedule.FormattingEnabled = true;
            resources.ApplyResources(lb_schedule, "lb_schedule");
            lb_schedule.Name = "lb_schedule";
            // 
            // lb_date_to
            // 
            resources.ApplyResources(lb_date_to, "lb_date_to");
            lb_date_to.Name = "lb_date_to";
            // 
            // cb_basic_action
            // 
            cb_basic_action.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_basic_action.FormattingEnabled = true;
            cb_basic_action.Items.AddRange(new object[] { resources.GetString("cb_basic_action.Items"), resources.GetString("cb_basic_action.Items1"), resources.GetString("cb_basic_action.Items2"), resources.GetString("cb_basic_action.Items3"), resources.GetString("cb_basic_action.Items4") });
            resources.ApplyResources(cb_basic_action, "cb_basic_action");
            cb_basic_action.Name = "cb_basic_action";
            // 
            // lb_basic_action
            // 
            resources.ApplyResources(lb_basic_action, "lb_basic_action");
            lb_basic_action.Name = "lb_basic_action";
            // 
            // txt_path
            // 
            resources.ApplyResources(txt_path, "txt_path");
            txt_path.Name = "txt_path";
            // 
            // btn_ok
            // 
            btn_ok.DialogResult = DialogResult.OK;
            resources.ApplyResources(btn_ok, "btn_ok");
            btn_ok.Name = "btn_ok";
            btn_ok.UseVisualStyleBackColor = true;
            btn_ok.Click += new EventHandler(btn_ok_Click);
            // 
            // btn_cancel
            // 
            btn_cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btn_cancel, "btn_cancel");
            btn_cancel.Name = "btn_cancel";
            btn_cancel.UseVisualStyleBackColor = true;
            btn_cancel.Click += new EventHandler(cancel_Click);
            // 
            // txt_message
            // 
            resources.ApplyResources(txt_message, "txt_message");
            txt_message.Name = "txt_message";
            // 
            // btn_browse
            // 
            resources.ApplyResources(btn_browse, "btn_browse");
            btn_browse.Name = "btn_browse";
            btn_browse.UseVisualStyleBackColor = true;
            btn_browse.Click += new EventHandler(btn_browse_Click);
            // 
            // FormScheduleEdit
            // 
            AcceptButton = btn_ok;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_cancel;
            Controls.Add(btn_browse);
            Controls.Add(txt_message);
            Controls.Add(btn_cancel);
            Controls.Add(btn_ok);
            Controls.Add(txt_path);
            Controls.Add(lb_basic_action);
            Controls.Add(cb_basic_action);
            Controls.Add(lb_date_to);
            Controls.Add(lb_schedule);
            Controls.Add(lb_day_of_week);
            Controls.Add(gb_time);
            Controls.Add(gb_date);
            Controls.Add(lb_schedule_name);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormScheduleEdit";
            Load += new EventHandler(FormScheduleEdit_Load);
            gb_date.ResumeLayout(false);
            gb_date.PerformLayout();
            gb_time.ResumeLayout(false);
            gb_time.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }

}
