// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): the game loop, in a WinForms window.
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex { One, Two, Three, Four }

    public class GameTime
    {
        public TimeSpan ElapsedGameTime { get; internal set; }
    }

    public class GameWindow
    {
        internal Form Form;

        /// <summary>
        /// X and Y are always 0 here; XNA's ClientBounds places the client area on the screen.
        /// </summary>
        public Rectangle ClientBounds
        {
            get { return new Rectangle(0, 0, Form.ClientSize.Width, Form.ClientSize.Height); }
        }
    }

    public class GraphicsDeviceManager
    {
        readonly Game game;
        public int PreferredBackBufferWidth = 800;
        public int PreferredBackBufferHeight = 480;

        public GraphicsDeviceManager(Game game)
        {
            this.game = game;
            game.Graphics = this;
        }

        public GraphicsDevice GraphicsDevice { get { return game.GraphicsDevice; } }
    }

    /// <summary>
    /// Run() opens a window and steps the game every 1/60 s until Exit() or the window closes.
    /// </summary>
    public class Game
    {
        internal GraphicsDeviceManager Graphics;
        /// <summary>
        /// Every step reports exactly 1/60 s and a late frame is simply slower; XNA's fixed time
        /// step also reports its target but runs extra Updates to catch up.
        /// </summary>
        readonly GameTime step = new GameTime { ElapsedGameTime = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60) };
        bool exiting;

        public ContentManager Content { get; } = new ContentManager();
        public GraphicsDevice GraphicsDevice { get; private set; }
        public GameWindow Window { get; } = new GameWindow();

        protected virtual void Initialize() { LoadContent(); }
        protected virtual void LoadContent() { }
        protected virtual void UnloadContent() { }
        protected virtual void Update(GameTime gameTime) { }
        protected virtual void Draw(GameTime gameTime) { }
        protected virtual void OnExiting(object sender, EventArgs args) { }

        public void Exit() { exiting = true; }

        public void Run()
        {
            Tick();
            Window.Form.Show();
            Stopwatch clock = Stopwatch.StartNew();
            while (!exiting)
            {
                long wait = step.ElapsedGameTime.Ticks / TimeSpan.TicksPerMillisecond - clock.ElapsedMilliseconds;
                if (wait > 0) Thread.Sleep((int)wait);
                clock.Restart();
                Tick();
            }
            OnExiting(this, EventArgs.Empty);
            Window.Form.Close();
        }

        /// <summary>One step: the window's events, Update, Draw, and the frame shown.</summary>
        public void Tick()
        {
            if (GraphicsDevice == null)
            {
                GraphicsDevice = new GraphicsDevice(Graphics.PreferredBackBufferWidth, Graphics.PreferredBackBufferHeight);
                Form form = new Form { ClientSize = GraphicsDevice.Frame.Size, Text = GetType().Name, KeyPreview = true };
                form.KeyDown += (s, e) => Keyboard.SetKey((Keys)e.KeyCode, true);
                form.KeyUp += (s, e) => Keyboard.SetKey((Keys)e.KeyCode, false);
                form.Paint += (s, e) => e.Graphics.DrawImageUnscaled(GraphicsDevice.Frame, 0, 0);
                form.FormClosed += (s, e) => exiting = true;
                Window.Form = form;
                Initialize();
            }
            Application.DoEvents();
            Update(step);
            Draw(step);
            Window.Form.Invalidate();
        }
    }
}
