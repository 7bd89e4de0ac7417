/*
 * Runs a lane-dodging car game. Main creates Game1 and runs its loop, and LoadContent builds a
 * Level of oncoming cars plus the player's Car. While neither has flagged a crash, each Update
 * moves the player, then moves the Level's cars and tests them against the player's position.
 * Score counts the frames survived, and two road images alternate to look like scrolling. The high
 * score lives in the text file HS.bts, so that file must exist with an integer on its first line
 * before Initialize runs.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Beat_The_Speed
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var game = new Game1()) game.Run();
        }
    }

    public class Game1 : Game
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private Level level;
        private Car player;
        private Texture2D road1, road2;
        /// <summary>
        /// orgFreq is the number of frames each road image is shown, and frequency counts down from
        /// it.
        /// </summary>
        private int orgFreq, frequency;
        private bool swap;
        private SpriteFont font;
        private int score, highScore;
        private int nextLevel;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferHeight = 700;
            graphics.PreferredBackBufferWidth = 700;
        }
        protected override void Initialize()
        {
            // base.Initialize comes first because it leads to LoadContent, which rebuilds the
            // level and the player. The field resets after it also make R a full restart.
            base.Initialize();
            orgFreq = 4;
            frequency = orgFreq;
            swap = false;
            score = 0;
            highScore = getHighScore();
            // At scores 2000, 4000 and so on, the difficulty step in Update fires.
            nextLevel = 2000;
        }

        protected override void LoadContent()
        {
            // A restart runs this again, so the batch of the run before is released first.
            spriteBatch?.Dispose();
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //This part loads all the cars from 14 files into a list
            var carTextures = new System.Collections.Generic.List<Texture2D>();
            carTextures.Add(Content.Load<Texture2D>("1"));
            carTextures.Add(Content.Load<Texture2D>("2"));
            carTextures.Add(Content.Load<Texture2D>("3"));
            carTextures.Add(Content.Load<Texture2D>("4"));
            carTextures.Add(Content.Load<Texture2D>("5"));
            carTextures.Add(Content.Load<Texture2D>("6"));
            carTextures.Add(Content.Load<Texture2D>("7"));
            carTextures.Add(Content.Load<Texture2D>("8"));
            carTextures.Add(Content.Load<Texture2D>("9"));
            carTextures.Add(Content.Load<Texture2D>("10"));
            carTextures.Add(Content.Load<Texture2D>("11"));
            carTextures.Add(Content.Load<Texture2D>("12"));
            carTextures.Add(Content.Load<Texture2D>("13"));
            carTextures.Add(Content.Load<Texture2D>("14"));
            level = new Level(carTextures, 50, 2);
            // x 325 matches the middle lane value in Level. With speed 5, Car moves 5 px sideways
            // and 5/2 = 2 px forward or back per frame.
            player = new Car(carTextures[0], 325, 600, 5);

            //Declaring and loading the backround textures of game
            var random = new System.Random();
            // Next(1, 6) returns 1 to 5, so the pair loaded is, for example, R3 and R33.
            int roadNumber = random.Next(1, 6);
            road1 = Content.Load<Texture2D>("R" + roadNumber);
            road2 = Content.Load<Texture2D>("R" + roadNumber + roadNumber);

            //Declaring the score text font for game
            font = Content.Load<SpriteFont>("score");
        }

        protected override void UnloadContent()
        {
           
        }

        protected override void Update(GameTime gameTime)
        {
            //If Q or Escape is pressed game is terminated
            if (Keyboard.GetState().IsKeyDown(Keys.Q) || Keyboard.GetState().IsKeyDown(Keys.Escape))
                Exit();

            //The game only goes on while the player has not crashed
            if (!level.gameOver && !player.crash)
            {
                //Calling the object level and perfomring function update to get the game on go
                frequency--;
                // With orgFreq 4, frequency goes 3, 2, 1, 0, so swap flips on every fourth frame.
                if (frequency == 0)
                {
                    frequency = orgFreq;
                    swap = !swap;
                }
                
                player.update(Keyboard.GetState());
                level.update(player.x, player.y);

                score += 1;

                //Increasing the game difficulty
                if (score % nextLevel == 0)
                {
                    // On the first step, the frames between spawns fall from 50 to 45 and the base
                    // car speed rises from 2 to 3.
                    level.defaultCountDown -= 5;
                    level.carsSpeed += 1;
                }
            }

            //Perfoms the restart function
            if (Keyboard.GetState().IsKeyDown(Keys.R))
                Initialize();

            // This runs every frame, even after a crash, and rereads the file each time. The
            // highScore field shown on screen is only refreshed by Initialize, so a new record
            // appears after a restart.
            updateHighScore();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            spriteBatch.Begin();
            // swap picks which of the two road images fills the 700x700 window this frame.
            if (swap)
                spriteBatch.Draw(road1, new Vector2(0, 0), Color.White);
            else
                spriteBatch.Draw(road2, new Vector2(0, 0), Color.White);

            // The player is drawn before the level's cars, so oncoming cars are painted over it
            // where they overlap.
            player.draw(spriteBatch);
            level.draw(spriteBatch);
            //The score count
            spriteBatch.DrawString(font, "score : " + score, new Vector2(550, 10), Color.White);
            spriteBatch.DrawString(font, "high score", new Vector2(550, 40), Color.White);
            spriteBatch.DrawString(font, "" + highScore, new Vector2(550, 60), Color.White);
            //The instructions
            spriteBatch.DrawString(font, "Restart  R ", new Vector2(10, 10), Color.White);
            spriteBatch.DrawString(font, "Quit     Q / ESC ", new Vector2(10, 30), Color.White);
            spriteBatch.DrawString(font, "Forward  UP / W ", new Vector2(10, 100), Color.White);
            spriteBatch.DrawString(font, "Backward Dn / S ", new Vector2(10, 120), Color.White);
            spriteBatch.DrawString(font, "Right    Rt / D ", new Vector2(10, 140), Color.White);
            spriteBatch.DrawString(font, "Left     Lt / A ", new Vector2(10, 160), Color.White);
            spriteBatch.End();
            base.Draw(gameTime);
        }

        public int getHighScore()
        {
            // A missing file throws here. An empty file makes ReadLine return null, which
            // Convert.ToInt32 turns into 0.
            TextReader tr = new StreamReader("HS.bts");
            int storedScore = System.Convert.ToInt32(tr.ReadLine());
            tr.Close();
            return storedScore;
        }

        public void updateHighScore()
        {
            if(score > getHighScore())
            {
                // StreamWriter replaces the file's contents, so it holds only the newest record.
                TextWriter tw = new StreamWriter("HS.bts");
                tw.WriteLine(score);
                tw.Close();
            }
        }
    }
}
