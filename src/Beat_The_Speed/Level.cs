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
        private Random random;
        int countDown;

        public int defaultCountDown { get; set; }
        public int carsSpeed { get; set; }
        public bool gameOver { get; set; }

        //Constructor defines the above decalred variables
        public Level(List<Texture2D> textures, int countDown, int speed)
        {
            random = new Random();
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

                //defining the x values of the five lanes
                int lane1 = 195, lane2 = 255, lane3 = 325, lane4 = 395, lane5 = 455;
                // Each of the five lane x values has a 20% chance. NextDouble is always below 1,
                // so laneX is never left at 0.
                int laneX = 0;
                //picking a lane using random class
                double laneRoll = random.NextDouble();
                if (laneRoll < 0.2)
                    laneX = lane1;
                else if (laneRoll < 0.4)
                    laneX = lane2;
                else if (laneRoll < 0.6)
                    laneX = lane3;
                else if (laneRoll < 0.8)
                    laneX = lane4;
                else if (laneRoll < 1)
                    laneX = lane5;
                //Generating y position
                int yPosition = -10;
                //Generating speed of car
                int speed = random.Next(2) + carsSpeed;
                //Generating the texture or car itself
                int textureIndex = random.Next(14);

                //Finanlly adding a car to the road
                Cars.Add(new Car(carTextures[textureIndex], laneX, yPosition, speed)); 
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
