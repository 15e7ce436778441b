/*
 * Runs an 800x600 XNA game next to a Windows Forms control that supplies its settings and gets its
 * scores back. LoadContent caches textures and their pixel arrays. While Background reports setup,
 * each Update copies settings from the form. While it reports play, Update spawns hormiga, gusano
 * and araña objects, tests them against a leaf whose angle comes from the form's PositionVariable
 * using per-pixel collision, and counts those that reach their goals. Draw renders the scene only
 * during play, and Background draws over it every frame. When Background reaches its ending state,
 * the three scores are written to the form.
 */
namespace Cosa
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        // Constants
        #region 

        const int gusanoSpeed = 1;

        #endregion


        /// <summary>
        /// Host control read for settings (Tiempo, Number, HojaDis, AntFrec, SpiderFrec,
        /// PositionVariable) and written with the final scores and Fin; it must be passed in
        /// non-null because the game dereferences it every frame.
        /// </summary>
        public Control form;

        /// <summary>
        /// Closes the host form whenever the game shuts down, so the window and the form end
        /// together.
        /// </summary>
        protected override void OnExiting(object sender, EventArgs args)
        {
            this.form.Close();
            base.OnExiting(sender, args);
        }
      

        /// <summary>
        /// Only asks for the back buffer size here; LoadContent reads the real viewport size, since
        /// the device may not match the preferred size.
        /// </summary>
        public Game1(Control form)
        {

            this.form = form;
         
            graphics = new GraphicsDeviceManager(this);

            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;         
            
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>

        protected override void Initialize()
        {
            base.Initialize();
        }

      

        /// <summary>
        /// Helper that owns the background state machine (SetupON, GameON, currentState), the
        /// countdown Timer and the clear colour.
        /// </summary>
        Background Back = new Background();
        Random myRandom = new Random();
        /// <summary>
        /// Count and spacing of the horizontal bars, both copied from the form during setup.
        /// </summary>
        int barraNumbers = 0, barraDistance = 0;
        /// <summary>
        /// Room for five bars, so barraNumbers must not exceed 5 when the setup loop fills this
        /// array.
        /// </summary>
        Rectangle[] barraRectangle = new Rectangle[5];



        /// <summary>
        /// Returns num vertical positions for bars of barraTexture.Height spaced dis apart, grouped
        /// around the screen's vertical centre. Odd counts put a[0] centred on the middle line;
        /// even counts put the middle gap on it. For example, with ScreenHeight 600, a bar height
        /// of 40 and dis 20: case 3 gives 280, 340 and 220, and case 2 gives 250 and 310. Only
        /// counts 2 to 5 fill every slot; any other count leaves zeros. A negative num throws when
        /// the array is allocated.
        /// </summary>
        private int[] posicionesD(int num, int dis){
            int[] a = new int[num];
            switch (num)
            {
                case 2:
                    a[0] = (ScreenHeight / 2) - barraTexture.Height - dis / 2;
                    a[1] = a[0] + barraTexture.Height + dis;
                    break;
                case 3:
                    a[0] = (ScreenHeight / 2) - barraTexture.Height / 2;
                    a[1] = a[0] + barraTexture.Height + dis;
                    a[2] = a[0] - barraTexture.Height - dis;
                    break;
                case 4:
                    a[0] = (ScreenHeight / 2) - barraTexture.Height - dis / 2;
                    a[1] = a[0] + barraTexture.Height + dis;
                    a[2] = a[0] - barraTexture.Height - dis;
                    a[3] = a[0] + barraTexture.Height * 2 + dis * 2;
                    break;
                case 5:
                    a[0] = (ScreenHeight / 2) - barraTexture.Height / 2;
                    a[1] = a[0] + barraTexture.Height + dis;
                    a[2] = a[0] - barraTexture.Height - dis;
                    a[3] = a[0] + barraTexture.Height * 2 + dis * 2;
                    a[4] = a[0] - barraTexture.Height * 2 - dis * 2;
                    break;
            }
            return a;
        }
        
        /// <summary>
        /// Order matters here: ScreenWidth and ScreenHeight are read first because most rectangles
        /// and positions below are derived from them.
        /// </summary>
        protected override void LoadContent()
        {
            ScreenWidth = GraphicsDevice.Viewport.Width;
            ScreenHeight = GraphicsDevice.Viewport.Height;
            MediaPlayer.IsRepeating = true;

            BackgroundT = Content.Load<Texture2D>("Trees");

            spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteFont = Content.Load<SpriteFont>("SpriteFont1");

            Back.Load(Content);
            
            tallo2Texture = Content.Load<Texture2D>("tallo");
            // Anchors the stalk texture to the bottom-left corner of the screen.
            tallo2Rectangle = new Rectangle(0, ScreenHeight - tallo2Texture.Height, tallo2Texture.Width, tallo2Texture.Height);
            
            // Default bar positions spaced a quarter screen apart; Update replaces them with
            // posicionesD once setup values arrive.
            int first_set_of_posiciones = (ScreenHeight - tallo2Texture.Height) / 2;
            Posiciones = new int[4] { first_set_of_posiciones, first_set_of_posiciones + ScreenHeight / 4, first_set_of_posiciones + (ScreenHeight * 2) / 4, first_set_of_posiciones + (ScreenHeight * 3) / 4 };
            
            barraTexture = Content.Load<Texture2D>("hojabarra2");
            talloTexture = Content.Load<Texture2D>("tallo");
            // The same stalk texture, anchored to the bottom-right corner; the leaf pivots on this
            // one.
            talloRectangle = new Rectangle(ScreenWidth - talloTexture.Width, ScreenHeight - talloTexture.Height, talloTexture.Width, talloTexture.Height);
                        
            // Load is called on the hormiga type itself, so its Texture is shared by every hormiga
            // instance, and one pixel array here serves them all.
            hormiga.Load(Content);
            hormiga.distancia = barraTexture.Width + 20;
            // Per-pixel collision needs the colour data as a flat width*height array, copied once
            // here instead of every frame.
            hormigaTextureData = new Microsoft.Xna.Framework.Color[hormiga.Texture.Width * hormiga.Texture.Height];
            hormiga.Texture.GetData(hormigaTextureData);

            gusanoTexture = Content.Load<Texture2D>("Cosa2");
            gusanoRectangle = new Rectangle(0, 0, gusanoTexture.Width, gusanoTexture.Height);
            gusanoTextureData = new Microsoft.Xna.Framework.Color[gusanoTexture.Width * gusanoTexture.Height];
            gusanoTexture.GetData(gusanoTextureData);
            
            
            hojaTexture = Content.Load<Texture2D>("hoja2");
            hojaPosition = new Vector2(0, 0);
            hojaRectangle = new Rectangle(0, 0, hojaTexture.Width, hojaTexture.Height);
            // The origin is the middle of the leaf's right edge, so the leaf swings around that
            // point.
            hojaOrigin = new Vector2(hojaTexture.Width, hojaTexture.Height / 2);
            // Places the pivot at the horizontal centre of the right-hand stalk, halfway down the
            // screen.
            hojaPosition = new Vector2(ScreenWidth - talloTexture.Width / 2, ScreenHeight / 2);
            
            hojaTextureData = new Microsoft.Xna.Framework.Color[hojaTexture.Width * hojaTexture.Height];
            hojaTexture.GetData(hojaTextureData);
            
            indicadorTexture = Content.Load<Texture2D>("indicador");
            indicadorRectangle = new Rectangle(0, 0, indicadorTexture.Width * 2, indicadorTexture.Height * 2);
            velocity.X = 1f;
            velocity.Y = 1f;
            
        }
        protected override void UnloadContent()
        {

        }

        /// <summary>
        /// Rectangle of the left stalk texture; its width also sets the x of every bar.
        /// </summary>
        private Rectangle tallo2Rectangle;
        /// <summary>
        /// Bar y positions; also picked at random as the y where a new hormiga spawns.
        /// </summary>
        private int[] Posiciones = new int[5];
        private List<hormiga> ants = new List<hormiga>();
        Random random = new Random();
        private List<gusano> worms = new List<gusano>();
        private List<araña> spiders = new List<araña>();
        /// <summary>
        /// Points counts hormiga objects that reach the right edge while touching the leaf; the
        /// other two count araña and gusano objects whose Win flag is set when they disappear.
        /// </summary>
        int Points = 0, PointsSpider = 0, PointsWorms = 0;

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        /// 
        protected override void Update(GameTime gameTime)
        {
            // Captured once per frame so that CurrentState != PreviousState can act as a rough
            // edge test for Escape and A; it compares the whole keyboard, so any key change in the
            // same frame also passes.
            CurrentState = Keyboard.GetState();
            Back.Update(gameTime);

            if (Back.SetupON)
            {
                // Each frame in setup overwrites the timer and spawn settings with the form's
                // current values, so setup changes apply until play starts.
                Back.Timer = form.Tiempo;
                barraNumbers = form.Number;
                barraDistance = form.HojaDis;
                AntFrecuencia = form.AntFrec;
                SpiderFrecuencia = form.SpiderFrec;

                // Milliseconds between ant spawns, using integer division: AntFrec 4 gives 2500.
                // An AntFrec of 0 throws DivideByZeroException.
                AntReferencia = 10000 / AntFrecuencia;
                // Milliseconds between spiders: Tiempo 60 and SpiderFrec 2 give 60000 / 2 - 20000
                // = 10000.
                SpiderReferencia = form.Tiempo * 1000 / SpiderFrecuencia - 20000;

                Posiciones = posicionesD(barraNumbers, barraDistance);
                for (int i = 0; i < barraNumbers; i++)
                    barraRectangle[i] = new Rectangle(tallo2Texture.Width * 3 / 4, Posiciones[i], barraTexture.Width, barraTexture.Height);
            }
            if (Microsoft.Xna.Framework.Input.Keyboard.GetState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Escape) && CurrentState != PreviousState)
            {
                this.form.Close();
                this.Exit();
            }
            if (Back.GameON)
            {
            // Everything below, up to the timer decrement, runs only during play.
            hojaVariable = form.PositionVariable;
            // Same pivot, rotation and position as the leaf sprite, so the collision tests below
            // line up with what is drawn.
            Microsoft.Xna.Framework.Matrix hojaTransform =
                Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(-hojaOrigin, 0.0f)) *
                Matrix.CreateRotationZ(hojaRotation) *
                Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(hojaPosition, 0.0f));
            // Axis-aligned box around the rotated leaf, used as a cheap pre-check before the
            // per-pixel test.
            hojaRectangle2 = CollisionPerPixel.CalculateBoundingRectangle(new Microsoft.Xna.Framework.Rectangle(0, 0, hojaTexture.Width, hojaTexture.Height), hojaTransform);

            // Ants spawn only while no spider exists and at least 6 seconds remain; AntTime stops
            // accumulating while spawning is off.
            if (spiders.Count == 0) spawning = true; else spawning = false;
            if (Back.Timer < 6) spawning = false;
            if (spawning)
            {
                if (AntTime > AntReferencia)
                {
                    hormiga hormigaNueva = new hormiga();
                    // Each new ant starts on a randomly chosen bar row; this needs barraNumbers of
                    // at least 1 and Posiciones holding that many entries.
                    float position = Posiciones[random.Next(0, barraNumbers)];
                    hormigaNueva.Position = new Microsoft.Xna.Framework.Vector2(hormiga.Texture.Width, position);
                    hormigaNueva.Speed = new Microsoft.Xna.Framework.Vector2(1, 1);
                    ants.Add(hormigaNueva);
                    AntTime = 0;
                }
                // Milliseconds is the millisecond part of the elapsed TimeSpan, which equals the
                // full frame time for frames shorter than a second.
                AntTime += gameTime.ElapsedGameTime.Milliseconds;
            }

               
                if (Microsoft.Xna.Framework.Input.Keyboard.GetState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.A) && CurrentState != PreviousState)
                {
                    gusano gusanoNuevo = new gusano();
                    gusanoNuevo.Load(Content);
                    // A worm starts at the bottom edge, just right of centre.
                    gusanoNuevo.Position = new Microsoft.Xna.Framework.Vector2(ScreenWidth / 2 + 10, ScreenHeight);
                    worms.Add(gusanoNuevo);
                }

                if (SpiderTime > SpiderReferencia)
                {
                    araña newSpider = new araña();
                    newSpider.Load(Content);
                    // Spiders start 400 pixels above the screen, so they enter from the top.
                    newSpider.Position = new Microsoft.Xna.Framework.Vector2(newSpider.Texture.Width + 120, -400);
                    spiders.Add(newSpider);
                    SpiderTime = 0;
                }
                SpiderTime += gameTime.ElapsedGameTime.Milliseconds;
            
            // Removal inside the loop is followed by x--, so the item that shifts into the freed
            // index is not skipped.
            for (int x = 0; x < ants.Count; x++)
            {
                Microsoft.Xna.Framework.Matrix spriteTransform =
                Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(-ants[x].Origin, 0.0f)) *
                Matrix.CreateRotationZ(ants[x].Rotation) *
                Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(ants[x].Position, 0.0f));
                Rectangle hormigaRectangle2 = CollisionPerPixel.CalculateBoundingRectangle(new Rectangle(0, 0, hormiga.Texture.Width, hormiga.Texture.Height), spriteTransform);
                // Leaf contact is handled only in the waiting and continuing states; in other
                // states the ant's own Update moves it unchanged.
                if (ants[x].CurrentState == hormiga.states.waiting || ants[x].CurrentState == hormiga.states.continuing)
                {
                    if (hormigaRectangle2.Intersects(hojaRectangle2))
                    {
                        // The box test filters out most frames; the pixel test confirms that
                        // opaque pixels overlap.
                        if (CollisionPerPixel.IntersectPixels(spriteTransform, hormiga.Texture.Width, hormiga.Texture.Height, hormigaTextureData, hojaTransform, hojaTexture.Width, hojaTexture.Height, hojaTextureData))
                        {
                            ants[x].Collision = true;
                            // On the leaf the ant follows the slope: at rotation 0 the speed is
                            // (1.5, -1).
                            ants[x].Speed.X = (float)(1 * Math.Cos(hojaRotation) + 0.5);
                            ants[x].Speed.Y = (float)(1 * Math.Sin(hojaRotation) - 1.00);
                            // Turns the ant 0.02 rad per frame toward the leaf angle instead of
                            // snapping to it.
                            if (ants[x].Rotation < hojaRotation) { ants[x].Rotation += 0.02f; }
                            else if (ants[x].Rotation > hojaRotation) ants[x].Rotation -= 0.02f;
                            // Near the right stalk (within 130 pixels of it) the ant gets an extra
                            // 0.02 rad of turn each frame.
                            if (ants[x].Position.X > ScreenWidth - talloTexture.Width - 130) ants[x].Rotation += 0.02f;
                        }
                        else ants[x].Collision = false;
                    }
                    else ants[x].Collision = false;
                    // After leaving the leaf in continuing state, the ant straightens toward 0
                    // rotation and moves mostly downward at (0.3, 1.5).
                    if (ants[x].Collision == false && ants[x].CurrentState == hormiga.states.continuing)
                    {
                        if (ants[x].Rotation < 0) { ants[x].Rotation += 0.02f; }
                        else if (ants[x].Rotation > 0) ants[x].Rotation -= 0.02f;
                        ants[x].Speed.X = 0.3f;
                        ants[x].Speed.Y = 1.5f;
                    }
                }
                    ants[x].Update(gameTime);
                
                // Ants that fall past the bottom edge or leave on the left are dropped without
                // scoring.
                if (ants[x].Position.Y > Window.ClientBounds.Height - hormiga.Texture.Height || ants[x].Position.X < 0)
                {
                    ants.RemoveAt(x);
                    x--;
                }
                else if (ants[x].Position.X > Window.ClientBounds.Width - hormiga.Texture.Width*2 && ants[x].Collision)
                {
                    
                    ants.RemoveAt(x);
                    x--;
                    Points++;
                }
            }
            for (int w = 0; w < worms.Count; w++)
            {
                
                worms[w].Update(gameTime);
                
                // Worms are neither rotated nor offset, so the matrix reduces to a plain
                // translation by the worm's position.
                Microsoft.Xna.Framework.Matrix wormFinalMatrix =
                Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(new Microsoft.Xna.Framework.Vector2(0, 0), 0.0f)) *
                Matrix.CreateRotationZ(0) *
                Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(worms[w].Position, 0.0f));

                if (CollisionPerPixel.IntersectPixels(wormFinalMatrix, worms[w].Texture.Width, worms[w].Texture.Height, worms[w].TextureData, hojaTransform, hojaTexture.Width, hojaTexture.Height, hojaTextureData))
                {
                    // Collision is only ever set here, never cleared, so a worm stays attached to
                    // the leaf once it touches it.
                    worms[w].Collision = true;
                }
                // Worms get Limit when the leaf tilts to -0.25 rad or lower; spiders below use
                // +0.2 rad or higher.
                if (hojaRotation <= -0.25) worms[w].Limit = true; else worms[w].Limit = false;
                // Keeps an attached worm at the height of a point 20 pixels in from the leaf's
                // free end, plus a small sin² term; at rotation 0 this is exactly hojaPosition.Y.
                if (worms[w].Collision) worms[w].Position.Y = -1 * (float)(Math.Sin(hojaRotation) * (hojaTexture.Width - 20) + Math.Pow(Math.Sin(hojaRotation), 2) * 2) + hojaPosition.Y;
                if (worms[w].CurrentState == gusano.states.dissapearing)
                {
                    if (worms[w].Win == true) PointsWorms++;
                    worms.RemoveAt(w);
                    w--;
                }
            }
            for (int s = 0; s < spiders.Count; s++)
            {

                spiders[s].Update(gameTime);


                // The spider's web is tested at its own position, not at the spider's.
                Microsoft.Xna.Framework.Matrix telarañaTransform =
                Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(new Microsoft.Xna.Framework.Vector2(0, 0), 0.0f)) *
                Matrix.CreateRotationZ(0) *
                Matrix.CreateTranslation(new Microsoft.Xna.Framework.Vector3(spiders[s].Telaraña.Posicion, 0.0f));

                if (CollisionPerPixel.IntersectPixels(telarañaTransform, spiders[s].Telaraña.Texture.Width, spiders[s].Telaraña.Texture.Height, spiders[s].TelaTextureData, hojaTransform, hojaTexture.Width, hojaTexture.Height, hojaTextureData))
                {
                    spiders[s].Collision = true;
                }
                if (hojaRotation >= 0.2) spiders[s].Limit = true; else spiders[s].Limit = false;
                // Rests the web's bottom edge on the leaf's free end: the tip height is
                // hojaPosition.Y - sin(r) * leaf width, and the web height is subtracted from it.
                if (spiders[s].Collision) spiders[s].Telaraña.Posicion.Y = -1 * (float)(Math.Sin(hojaRotation) * hojaTexture.Width) + hojaPosition.Y - spiders[s].Telaraña.Texture.Height;
                if (spiders[s].CurrentState == araña.states.dissapearing)
                {
                    if (spiders[s].Win == true) PointsSpider++;
                    spiders.RemoveAt(s);
                    s--;
                }
            }
            if (Keyboard.GetState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Q))
            {
                hojaRotation += 0.02f;
            }
            if (Microsoft.Xna.Framework.Input.Keyboard.GetState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.W))
            {
                hojaRotation -= 0.02f;
            }
            // Maps hojaVariable linearly onto the leaf angle: 300 gives 0.67, 335 gives 0 and 370
            // gives -0.67. Any Q or W adjustment made above in the same frame is replaced here.
            hojaRotation = (300 - hojaVariable) * 2 * 0.67f / 70 + 0.67f;
            // Clamps the angle to ±0.67 rad, so values outside 300–370 stop at the ends.
            if (hojaRotation < -0.67f) hojaRotation = -0.67f;
            if (hojaRotation > 0.67f) hojaRotation = 0.67f;

            if (Microsoft.Xna.Framework.Input.Keyboard.GetState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.U))
            {
                indicadorColor.Z += 1;
                indicadorColor.Y -= 1;
            }
            // The timer counts down in seconds, only during play.
            Back.Timer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            // Must follow every key test in this Update so that the next frame compares against
            // this frame's keyboard.
            PreviousState = CurrentState;
            // Runs on every frame in the ending state, so the form keeps receiving the latest
            // totals.
            if (Back.currentState == Background.states.ending){
                form.pointsAnts = Points;
                form.pointsSpider = PointsSpider;
                form.pointsWorms = PointsWorms;
                form.Fin = true;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Set in LoadContent to the middle of the leaf's right edge.
        /// </summary>
        private Microsoft.Xna.Framework.Vector2 hojaOrigin = Microsoft.Xna.Framework.Vector2.Zero;
        /// <summary>
        /// Leaf angle in radians, kept within ±0.67 by Update.
        /// </summary>
        private float hojaRotation = 0;
        private Microsoft.Xna.Framework.Color hojaColor = Microsoft.Xna.Framework.Color.White;
        private Microsoft.Xna.Framework.Vector3 indicadorColor = new Vector3(100, 255, 0);
        private bool indicadorVisible = false;


        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        /// 
        
        protected override void Draw(GameTime gameTime)
        {
            // The clear colour comes from Background, so screens outside play still show a chosen
            // colour.
            GraphicsDevice.Clear(Back.backColor);
            spriteBatch.Begin();
            
            if (Back.GameON)
            {
                
                spriteBatch.Draw(BackgroundT, new Microsoft.Xna.Framework.Rectangle(0, 0, ScreenWidth, ScreenHeight), Microsoft.Xna.Framework.Color.White);

                // The timer is shown truncated to whole seconds; only Points appears as the
                // on-screen score.
                spriteBatch.DrawString(spriteFont, "Timer:" + (int)Back.Timer, new Microsoft.Xna.Framework.Vector2(500, 0), Microsoft.Xna.Framework.Color.White);
                spriteBatch.DrawString(spriteFont, "Puntaje: " + Points, new Microsoft.Xna.Framework.Vector2(300, 0), Microsoft.Xna.Framework.Color.White);

                spriteBatch.Draw(tallo2Texture, tallo2Rectangle, Microsoft.Xna.Framework.Color.White);
                for (int i = 0; i < barraNumbers; i++)
                    spriteBatch.Draw(barraTexture, barraRectangle[i], Color.White);
                spriteBatch.Draw(talloTexture, talloRectangle, Color.White);
                // Uses the same rotation and origin as hojaTransform, so the drawn leaf and the
                // collision shape agree.
                spriteBatch.Draw(hojaTexture, hojaPosition, hojaRectangle, Microsoft.Xna.Framework.Color.White, hojaRotation, hojaOrigin, 1.0f, SpriteEffects.None, 0);
                

                // Ants, worms and spiders are drawn after the stalks and leaf, so they appear on
                // top.
                foreach (hormiga ant in ants)
                    ant.Draw(spriteBatch);
                foreach (gusano worm in worms)
                    worm.Draw(spriteBatch);
                foreach (araña spider in spiders)
                    spider.Draw(spriteBatch);
                if (indicadorVisible)
                {
                    spriteBatch.Draw(indicadorTexture, new Microsoft.Xna.Framework.Rectangle(400, 100, indicadorRectangle.Width * 2, indicadorRectangle.Height * 2), indicadorRectangle, Microsoft.Xna.Framework.Color.White);
                    spriteBatch.Draw(indicadorTexture, new Microsoft.Xna.Framework.Rectangle(400, 450, indicadorRectangle.Width * 2, indicadorRectangle.Height * 2), indicadorRectangle, Microsoft.Xna.Framework.Color.White);
                }
            }
            // Drawn last in every frame, so Background's own visuals cover the scene in any state.
            Back.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private Texture2D BackgroundT;
        private SpriteFont spriteFont;
        /// <summary>
        /// Milliseconds since the last ant and spider spawn, compared against AntReferencia and
        /// SpiderReferencia.
        /// </summary>
        private float AntTime, SpiderTime;
        private int AntFrecuencia, AntReferencia, SpiderFrecuencia, SpiderReferencia;
        private bool spawning = false;

        int ScreenWidth, ScreenHeight;
        private Texture2D tallo2Texture;
        private Texture2D barraTexture, talloTexture;
        private Rectangle talloRectangle;
        private Texture2D gusanoTexture, hojaTexture;
        /// <summary>
        /// hojaVariable holds the form's PositionVariable for the current frame and drives the leaf
        /// angle.
        /// </summary>
        public float hojaVariable, hojaAnterior;
        private Microsoft.Xna.Framework.Rectangle gusanoRectangle;
        private Microsoft.Xna.Framework.Rectangle hojaRectangle;
        private Microsoft.Xna.Framework.Vector2 hojaPosition;
        /// <summary>
        /// Bounding box of the rotated leaf, recomputed every play frame.
        /// </summary>
        private Microsoft.Xna.Framework.Rectangle hojaRectangle2;
        private Microsoft.Xna.Framework.Color[] hojaTextureData;
        private Microsoft.Xna.Framework.Color[] hormigaTextureData;
        private Microsoft.Xna.Framework.Color[] gusanoTextureData;
        private Microsoft.Xna.Framework.Graphics.Texture2D indicadorTexture;
        private Microsoft.Xna.Framework.Rectangle indicadorRectangle;
        private Microsoft.Xna.Framework.Vector2 velocity;

        /// <summary>
        /// Keyboard snapshot for this frame; PreviousState keeps the last frame's snapshot for the
        /// change test.
        /// </summary>
        Microsoft.Xna.Framework.Input.KeyboardState CurrentState;
        Microsoft.Xna.Framework.Input.KeyboardState PreviousState;
        
    }
}
