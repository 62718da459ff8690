/*
 * Lists the stored schedules in a details ListView and lets the user add, edit or delete them
 * through both buttons and a context menu, which call the same three helpers. Every store access
 * opens a fresh ScheduleStore and closes it again, and any change is followed by
 * _Refresh_Schedule, which rebuilds the whole list from fcGetList. Each row keeps its record Id in
 * Tag, which edit and delete read back. Column widths are set in logical units and rescaled to the
 * display DPI on load and on DPI change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AudioCore;

namespace recorder
{
    public partial class FormScheduleManager : Form
    {
        private IContainer components;
        private ListView lv_schedule_list;
        private ColumnHeader n;
        private ColumnHeader message;
        private ColumnHeader date;
        private ColumnHeader time;
        private ColumnHeader dayOfWeek;
        private ColumnHeader path;
        private Button btn_add;
        private Button btn_modify;
        private Button btn_delete;
        private Button btn_close;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem add;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem edit;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem del;
        private ToolStripMenuItem close;

        public FormScheduleManager()
        {
            InitializeComponent();
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            _AddSchedule();
        }

        private void btn_modify_Click(object sender, EventArgs e)
        {
            _EditSchedule();
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            _DelSchedule();
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void add_Click(object sender, EventArgs e)
        {
            _AddSchedule();
        }

        private void edit_Click(object sender, EventArgs e)
        {
            _EditSchedule();
        }

        private void del_Click(object sender, EventArgs e)
        {
            _DelSchedule();
        }

        private void close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void _Refresh_Schedule()
        {
            // The list is cleared first, so when Open returns nonzero it stays empty.
            lv_schedule_list.Items.Clear();

            ScheduleStore dbUtils = new ScheduleStore();
            if (dbUtils.Open() == 0)
            {
                foreach (ScheduleRecord item in dbUtils.fcGetList())
                {
                    _InsertScheduleItem(item);
                }

                dbUtils.Close();
            }
        }

        void _InsertScheduleItem(ScheduleRecord item)
        {
            string sDays = "";
            for (int i = 0; i < 7; i++)
            {
                // Bit i is matched with AbbreviatedDayNames[i], whose index 0 is Sunday: Days =
                // 0x41 shows "Sun Sat" in an English culture.
                if ((item.Days & (1 << i)) != 0)
                {
                    sDays += CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[i] + " ";
                }
            }

            ListViewItem row = new ListViewItem(item.Id.ToString());
            row.SubItems.Add(item.Message);
            row.SubItems.Add(item.DateTo.ToShortDateString());
            // The colon is escaped because custom TimeSpan formats accept no unescaped literal
            // characters; 9:05 to 17:30 shows "09:05-17:30".
            row.SubItems.Add(item.TimeFrom.ToString(@"hh\:mm") + "-" + item.TimeTo.ToString(@"hh\:mm"));
            row.SubItems.Add(sDays.Trim());
            row.SubItems.Add(item.Folder);
            // Tag holds the boxed int Id, so the casts in _EditSchedule and _DelSchedule must stay
            // (int).
            row.Tag = item.Id;
            lv_schedule_list.Items.Add(row);
        }

        void _AddSchedule()
        {
            // ScheduleId is left at 0, so the dialog starts from defaults and saves a new record.
            FormScheduleEdit dlg = new FormScheduleEdit();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _Refresh_Schedule();
            }
        }

        void _EditSchedule()
        {
            if (lv_schedule_list.SelectedItems.Count > 0)
            {
                // Only the first selected row is used; the ListView allows multiple selection.
                int nId = (int)lv_schedule_list.SelectedItems[0].Tag;
                if (nId > 0)
                {
                    FormScheduleEdit dlg = new FormScheduleEdit();
                    dlg.ScheduleId = nId;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        _Refresh_Schedule();
                    }
                }
            }
        }

        void _DelSchedule()
        {
            if (lv_schedule_list.SelectedItems.Count > 0)
            {
                int nId = (int)lv_schedule_list.SelectedItems[0].Tag;
                if (nId > 0)
                {
                    ScheduleStore dbUtils = new ScheduleStore();
                    if (dbUtils.Open() == 0)
                    {
                        dbUtils.fDelete(nId);
                        dbUtils.Close();
                    }
                }
            }

            // Reloads even when nothing was selected or deleted.
            _Refresh_Schedule();
        }

        void _DeleteAllSchedules()
        {
            ScheduleStore dbUtils = new ScheduleStore();
            if (dbUtils.Open() == 0)
            {
                // Removes every stored record, then the list is rebuilt empty.
                dbUtils.fDeleteAll();
                dbUtils.Close();
            }

            _Refresh_Schedule();
        }


        // Mono has no Control.LogicalToDeviceUnits: scale by the display's DPI as .NET does.
        private new int LogicalToDeviceUnits(int value)
        {
            // 96 DPI is the logical baseline: at 144 DPI a width of 70 becomes 105.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) return (int)Math.Round(value * g.DpiX / 96f);
        }

        void _ResizeColumns()
        {
            lv_schedule_list.Columns[0].Width = LogicalToDeviceUnits(70);
            lv_schedule_list.Columns[1].Width = LogicalToDeviceUnits(70);
            lv_schedule_list.Columns[2].Width = LogicalToDeviceUnits(70);
            lv_schedule_list.Columns[3].Width = LogicalToDeviceUnits(70);
            lv_schedule_list.Columns[4].Width = LogicalToDeviceUnits(70);
            // The folder column gets the most room because it holds full paths.
            lv_schedule_list.Columns[5].Width = LogicalToDeviceUnits(300);
        }

        private void FormScheduleManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Forces OK on every close, including btn_close, whose own DialogResult is Cancel, so
            // the caller always sees OK.
            DialogResult = DialogResult.OK;
        }

        private void FormScheduleManager_Load(object sender, EventArgs e)
        {
            _ResizeColumns();
            _Refresh_Schedule();
        }

        private void FormScheduleManager_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            _ResizeColumns();
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds contextMenuStrip, so the menu is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScheduleManager));
            lv_schedule_list = new ListView();
            n = new ColumnHeader();
            message = new ColumnHeader();
            date = new ColumnHeader();
            time = new ColumnHeader();
            dayOfWeek = new ColumnHeader();
            path = new ColumnHeader();
            contextMenuStrip = new ContextMenuStrip(components);
            add = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            edit = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            del = new ToolStripMenuItem();
            close = new ToolStripMenuItem();
            btn_add = new Button();
            btn_modify = new Button();
            btn_delete = new Button();
            btn_close = new Button();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // lv_schedule_list
            // 
            lv_schedule_list.Columns.AddRange(new ColumnHeader[] { n, message, date, time, dayOfWeek, path });
            lv_schedule_list.ContextMenuStrip = contextMenuStrip;
            lv_schedule_list.FullRowSelect = true;
            lv_schedule_list.GridLines = true;
            resources.ApplyResources(lv_schedule_list, "lv_schedule_list");
            lv_schedule_list.Name = "lv_schedule_list";
            lv_schedule_list.UseCompatibleStateImageBehavior = false;
            lv_schedule_list.View = View.Details;
            // 
            // n
            // 
            resources.ApplyResources(n, "n");
            // 
            // message
            // 
            resources.ApplyResources(message, "message");
            // 
            // date
            // 
            resources.ApplyResources(date, "date");
            // 
            // time
            // 
            resources.ApplyResources(time, "time");
            // 
            // dayOfWeek
            // 
            resources.ApplyResources(dayOfWeek, "dayOfWeek");
            // 
            // path
            // 
            resources.ApplyResources(path, "path");
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { add, toolStripSeparator1, edit, toolStripSeparator2, del, close });
            contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(contextMenuStrip, "contextMenuStrip");
            // 
            // add
            // 
            add.Name = "add";
            resources.ApplyResources(add, "add");
            add.Click += add_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // edit
            // 
            edit.Name = "edit";
            resources.ApplyResources(edit, "edit");
            edit.Click += edit_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // del
            // 
            del.Name = "del";
            resources.ApplyResources(del, "del");
            del.Click += del_Click;
            // 
            // close
            // 
            close.Name = "close";
            resources.ApplyResources(close, "close");
            close.Click += close_Click;
            // 
            // btn_add
            // 
            resources.ApplyResources(btn_add, "btn_add");
            btn_add.Name = "btn_add";
            btn_add.UseVisualStyleBackColor = true;
            btn_add.Click += btn_add_Click;
            // 
            // btn_modify
            // 
            resources.ApplyResources(btn_modify, "btn_modify");
            btn_modify.Name = "btn_modify";
            btn_modify.UseVisualStyleBackColor = true;
            btn_modify.Click += btn_modify_Click;
            // 
            // btn_delete
            // 
            resources.ApplyResources(btn_delete, "btn_delete");
            btn_delete.Name = "btn_delete";
            btn_delete.UseVisualStyleBackColor = true;
            btn_delete.Click += btn_delete_Click;
            // 
            // btn_close
            // 
            btn_close.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btn_close, "btn_close");
            btn_close.Name = "btn_close";
            btn_close.UseVisualStyleBackColor = true;
            btn_close.Click += btn_close_Click;
            // 
            // FormScheduleManager
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_close;
            Controls.Add(btn_close);
            Controls.Add(btn_delete);
            Controls.Add(btn_modify);
            Controls.Add(btn_add);
            Controls.Add(lv_schedule_list);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormScheduleManager";
            FormClosing += FormScheduleManager_FormClosing;
            Load += FormScheduleManager_Load;
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
