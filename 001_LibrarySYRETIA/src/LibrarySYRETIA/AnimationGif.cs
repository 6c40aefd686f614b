/*
 * Plays an animated image inside a docked GraphPanel. A thread-pool timer ticks every FrameRate
 * milliseconds. Once the control has a handle, each tick queues a frame advance onto the UI thread
 * and invalidates the panel. The paint handler then stretches the image's currently active frame
 * over the panel. Frames move by StepGif, wrapping to 0, or bouncing at either end when Reverse is
 * set. Playback begins only after Start, and Dispose stops the timer first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LibrarySYRETIA.Controls;

namespace LibrarySYRETIA
{
    public class AnimationGif : UserControl
    {

        Image gifImage;

        public bool Reverse { get; set; }


        FrameDimension dimension;
        int frameCount;
        /// <summary>
        /// Starts at -1 so the first tick with StepGif 1 lands on frame 0.
        /// </summary>
        int currentFrame = -1;

        public int StepGif { get; set; } = 1;

        public int FrameRate { get; set; } = 100;

        System.Threading.Timer timer;
        void CallBackTimer(object stateInfo)
        {
            // The callback runs on a pool thread, and BeginInvoke needs a created window handle
            // and a live control.
            if (!IsHandleCreated || IsDisposed)
                return;

            if (gifImage != null)
            {

                // Only the side effect matters: GetFrame selects the next frame on gifImage, which
                // Panel_Paint then draws, so the returned clone is disposed at once.
                BeginInvoke(new Action(() => GetNextFrame().Dispose()));

                panel.Invalidate();
            }
        }

        GraphPanel panel;

        public AnimationGif(Image image)
        {
            gifImage = image;
            LoadProcedures();
        }

        public AnimationGif(string path)
        {
            gifImage = GetImageByPath(path);
            LoadProcedures();
        }

        void LoadProcedures()
        {
            panel = new GraphPanel();
            panel.Paint += Panel_Paint;
            panel.BackgroundImageLayout = ImageLayout.Stretch;
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            ReadFrameCount();
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            if (gifImage != null)
                e.Graphics.DrawImage(gifImage, 0, 0, panel.Width, panel.Height);
        }

        public void Start()
        {
            timer?.Dispose();
            // Due time 0 fires the first tick immediately; a FrameRate change takes effect only on
            // the next Start.
            timer = new System.Threading.Timer(CallBackTimer, null, 0, FrameRate);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        protected override void Dispose(bool disposing)
        {
            Stop();
            base.Dispose(disposing);
        }

        Image GetImageByPath(string path)
        {
            return Image.FromFile(path);
        }

        void ReadFrameCount()
        {

            dimension = new FrameDimension(gifImage.FrameDimensionsList[0]);
            frameCount = gifImage.GetFrameCount(dimension);

        }

        Image GetNextFrame()
        {
            currentFrame += StepGif;
            // Example with 5 frames and Reverse set: index 4 steps to 5, the step flips to -1 and
            // the index goes back to 4, so each end frame shows twice; without Reverse the index
            // restarts at 0.
            if (currentFrame >= frameCount || currentFrame < 0)
            {
                if (Reverse)
                {
                    StepGif = StepGif * -1;
                    currentFrame += StepGif;
                }
                else
                {
                    currentFrame = 0;
                }
            }
            return GetFrame(currentFrame);
        }


        Image GetFrame(int index)
        {
            Image img;
            lock (gifImage)
            {
                lock (dimension)
                {
                    gifImage.SelectActiveFrame(dimension, index);
                    img = (Image)gifImage.Clone();
                }
            }
            return img;
        }
    }
}
