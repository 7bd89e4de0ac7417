using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Beat_The_Speed
{
    public class Level
    {
        //Variables needed in this class
        private List<Car> Cars;
        private List<Texture2D> carTextures;
        private Random R;
        int countDown;

        public int defaultCountDown { get; set; }
        public int carsSpeed { get; set; }
        public bool gameOver { get; set; }

        //Constructor defines the above decalred variables
        public Level(List<Texture2D> textures, int countDown, int speed)
        {
            R = new Random();
            Cars = new List<Car>();                        
            carTextures = textures;
            defaultCountDown = countDown;
            this.countDown = defaultCountDown;
            carsSpeed = speed;
            gameOver = false;
        }

        /// <summary>
        /// A car is spawned only on the update where countDown reaches exactly 0, so with the
        /// default of 50 one car appears every 50 updates. The new car's speed is carsSpeed or
        /// carsSpeed + 1, and its texture is one of the 14 chosen at random.
        /// </summary>
        private void generateNewCar()
        {
            //Generates a new car on particular time on the road with random speed and texture

            //The car appears inside the road or on it 
            if (countDown == 0)
            {
                //Reseting countdown to defualt countdown
                countDown = defaultCountDown;

                //Generating new car every defaultCountDown time

                //defining the direction the car is heading
                int L1 = 195, L2 = 255, L3 = 325, L4 = 395, L5 = 455;
                // Each of the five lane x values has a 20% chance. NextDouble is always below 1,
                // so direction is never left at 0.
                int direction = 0;
                //generating direction using random class
                double directionGen = R.NextDouble();
                if (directionGen < 0.2)
                    direction = L1;
                else if (directionGen < 0.4)
                    direction = L2;
                else if (directionGen < 0.6)
                    direction = L3;
                else if (directionGen < 0.8)
                    direction = L4;
                else if (directionGen < 1)
                    direction = L5;
                //Generating y position
                int yPosition = -10;
                //Generating speed of car
                int speed = R.Next(2) + carsSpeed;
                //Generating the texture or car itself
                int numberTexture = R.Next(14);

                //Finanlly adding a car to the road
                Cars.Add(new Car(carTextures[numberTexture], direction, yPosition, speed)); 
            }
        }
        public void update(int xPlayer, int yPlayer)
        {
            // After a removal, i is stepped back so the car that shifted into slot i is not
            // skipped.
            for (int i = 0; i < Cars.Count; i++)
            {
                //Updating cars positions to get them on move
                Cars[i].update();

                //Deleteing the car outside of the road
                if (Cars[i].y > 690)
                {
                    Cars.Remove(Cars[i]);
                    i--;
                    continue;
                }
                
                //Checking wether the car is behind another car or not
                for (int j = i + 1; j < Cars.Count; j++)
                    if (Cars[i].x == Cars[j].x && Cars[i].y - 90 < Cars[j].y)
                    {
                        // Two cars in the same lane that are closer than 90 pixels are pushed
                        // apart by one step each. Car i moves further down and car j moves back
                        // up.
                        Cars[i].y += Cars[i].speed;
                        Cars[j].y -= Cars[j].speed;
                    }

                //Checking game over condition
                //If player and car touch game over condn is defined
                if (Math.Abs(Cars[i].x - xPlayer) < 40 && Math.Abs(Cars[i].y - yPlayer) < 75)
                    gameOver = true;
            }

            // The countdown is decremented before the spawn check, so the first car appears after
            // defaultCountDown updates.
            countDown--;
            //Perfoming generating new car 
            generateNewCar();
        }

        public void draw(SpriteBatch spriteBatch)
        {
            //To draw a car use draw from Car class and call it with for loop inside the list of cars
            for (int i = 0; i < Cars.Count; i++)
                Cars[i].draw(spriteBatch);
        }
    }
}
