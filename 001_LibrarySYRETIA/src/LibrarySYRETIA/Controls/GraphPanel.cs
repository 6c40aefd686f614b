/*
 * A user-painted, double-buffered control. AnimationGif docks one and draws frames in its Paint
 * handler, and the buffering keeps repaints from flickering.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LibrarySYRETIA.Controls
{
    public class GraphPanel : UserControl
    {
        public GraphPanel()
        {
            InitializeComponent();

            // Together the three styles send painting through one off-screen buffer during
            // WM_PAINT, with no separate background erase.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components = null;


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // graphPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "graphPanel";
            this.ResumeLayout(false);

        }
    }
}
