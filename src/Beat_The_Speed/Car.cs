using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Beat_The_Speed
{
    public class Car
    {
        //Variables needed for this class
        public Texture2D Texture { get; set; }
        /// <summary>
        /// Player x must stay within 195 to 455, the outer lane values; outside that range crash is
        /// set.
        /// </summary>
        public int x { get; set; }
        public int y { get; set; }
        public int speed { get; set; }
        public bool crash { get; set; }

        //Constructors are defined 
        public Car() { }

        //Constructor defines the variables which were declared above
        public Car(Texture2D texture, int xPosition, int yPosition, int speed)
        {
            Texture = texture;
            x = xPosition;
            y = yPosition;
            this.speed = speed;
            crash = false;
        }
        public void update()
        {
            // Traffic only moves down the screen; Level removes a car once y exceeds 690.
            y += speed;
        }
        /// <summary>
        /// Sideways moves use the full speed, while forward and back use speed / 2 in integer math
        /// (5 gives 2). The y checks keep the player between roughly 5 and 600, and one step can
        /// overshoot by up to that amount. Crossing a road edge sets crash, which stops the game
        /// loop in Game1.
        /// </summary>
        public void update(KeyboardState keyboardState)
        {
            //If Right is pressed the car moves Right
            if (keyboardState.IsKeyDown(Keys.Right) || keyboardState.IsKeyDown(Keys.D))
                x += speed;

            //If Left is pressed the car moves Left
            if (keyboardState.IsKeyDown(Keys.Left) || keyboardState.IsKeyDown(Keys.A))
                x -= speed;

            //If Down is pressed the car moves Backward
            if (keyboardState.IsKeyDown(Keys.Down) || keyboardState.IsKeyDown(Keys.S))
                if (y < 600)
                    y += speed / 2;

            //If Up is pressed the car moves Forward
            if (keyboardState.IsKeyDown(Keys.Up) || keyboardState.IsKeyDown(Keys.W))
                if (y > 5)
                    y -= speed / 2;

            //Checking whether the car is crashed with the road edges
            if (x < 195 || x > 455)
                crash = true;
        }
        public void draw(SpriteBatch spritebatch)
        {
            spritebatch.Draw(Texture, new Vector2(x, y), Color.White);
        }
    }
}
