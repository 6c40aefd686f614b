using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace LibrarySYRETIA
{
    public class AnimationGif : UserControl
    {
      
        Image gifImage;

        public bool Reverse { get; set; }
      

        FrameDimension dimension;                       
        int frameCount;                                       
        int currentFrame = -1;

        public int StepGif { get; set; } = 1;
                                                   
        public int FrameRate { get; set; } = 100;

        System.Threading.Timer timer;                                          
        object stateTimer;                                   
        void CallBackTimer(object stateaInfo)
        {
            if (!IsHandleCreated || IsDisposed)
                return;
           
            if (gifImage != null)
            {
                
                var action = new Action(() =>
                {
                    GetNextFrame().Dispose();
                });

                BeginInvoke(action);

               panel.Invalidate();
            }
        }

        LibrarySYRETIA.Controls.GraphPanel panel;

        public AnimationGif(Image image)
        { 
            gifImage = image;
            LoadProcedutes();
        }

        public AnimationGif(string path)
        {
            gifImage = GetImageByPath(path);
            LoadProcedutes();
        }

        void LoadProcedutes()
        {
            panel = new LibrarySYRETIA.Controls.GraphPanel();
            panel.Paint += Panel_Paint;
            panel.BackgroundImageLayout = ImageLayout.Stretch;
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            GifImage();
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            if (gifImage != null)
                e.Graphics.DrawImage(gifImage, 0, 0, panel.Width, panel.Height);
        }

        public void Start()
        {
            timer?.Dispose();
            timer = new System.Threading.Timer(new System.Threading.TimerCallback(CallBackTimer), stateTimer, 0, FrameRate);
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
            return System.Drawing.Image.FromFile(path);
        }

        void GifImage()
        {

            dimension = new FrameDimension(gifImage.FrameDimensionsList[0]);
            frameCount = gifImage.GetFrameCount(dimension);

        }

        Image GetNextFrame()
        {
            currentFrame += StepGif;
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
            Image image = GetFrame(currentFrame);
            return image;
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
