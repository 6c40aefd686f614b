/*
 * Demonstrates two library pieces. An animated GIF control sits at the top left; the buttons start
 * and stop it, and it is stopped on closing. A ListView is filled from a CSV file, with one column
 * per table column and one item per data row.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using LibrarySYRETIA.Controls;

namespace LibrarySYRETIA.Example
{
    public class ExampleForm : Form
    {
        AnimationGif animationGif;

        public ExampleForm()
        {
            InitializeComponent();
            // Both animation.gif and journal.csv are looked up beside the executable rather than
            // in the working directory.
            string folder = AppDomain.CurrentDomain.BaseDirectory;

            animationGif = new AnimationGif(Path.Combine(folder, "animation.gif"));
            animationGif.Location = new System.Drawing.Point(12, 12);
            animationGif.Size = new System.Drawing.Size(64, 64);
            Controls.Add(animationGif);

            DataTable table = ExcelWork.ImportFromCSV(Path.Combine(folder, "journal.csv"), true);
            foreach (DataColumn column in table.Columns)
                lvRows.Columns.Add(column.ColumnName, 150);
            foreach (DataRow row in table.Rows)
                lvRows.Items.Add(new ListViewItem<DataRow>(Array.ConvertAll(row.ItemArray, x => x.ToString()), row));
        }

        private void btStart_Click(object sender, EventArgs e)
        {
            animationGif.Start();
        }

        private void btStop_Click(object sender, EventArgs e)
        {
            animationGif.Stop();
        }

        private void ExampleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping here halts the animation before the form is torn down.
            animationGif.Stop();
        }

        private void InitializeComponent()
        {
            this.btStart = new System.Windows.Forms.Button();
            this.btStop = new System.Windows.Forms.Button();
            this.lvRows = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // btStart
            // 
            this.btStart.Location = new System.Drawing.Point(90, 12);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(75, 23);
            this.btStart.TabIndex = 0;
            this.btStart.Text = "Старт";
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // btStop
            // 
            this.btStop.Location = new System.Drawing.Point(90, 41);
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(75, 23);
            this.btStop.TabIndex = 1;
            this.btStop.Text = "Стоп";
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Click += new System.EventHandler(this.btStop_Click);
            // 
            // lvRows
            // 
            this.lvRows.FullRowSelect = true;
            this.lvRows.HideSelection = false;
            this.lvRows.Location = new System.Drawing.Point(12, 90);
            this.lvRows.Name = "lvRows";
            this.lvRows.Size = new System.Drawing.Size(460, 160);
            this.lvRows.TabIndex = 2;
            this.lvRows.UseCompatibleStateImageBehavior = false;
            this.lvRows.View = System.Windows.Forms.View.Details;
            // 
            // ExampleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 262);
            this.Controls.Add(this.lvRows);
            this.Controls.Add(this.btStop);
            this.Controls.Add(this.btStart);
            this.Name = "ExampleForm";
            this.Text = "Пример LibrarySYRETIA";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExampleForm_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btStart;
        private System.Windows.Forms.Button btStop;
        private System.Windows.Forms.ListView lvRows;
    }
}
