/*
 * Checks the car game's rules with no graphics: a player Car moves by keyboard state and crashes
 * past either road edge, and Level spawns traffic on a countdown, drops cars past the bottom and
 * ends the game on contact. Level's private car list is read by reflection, both to inspect it and
 * to seed it with cars.
 */
using System.Collections.Generic;
using System.Reflection;
using Beat_The_Speed;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tests
{
    // The car game's rules in Car and Level; textures stay null (no graphics device is needed for the rules).
    public class BeatTheSpeedTests
    {
        /// <summary>
        /// Fourteen null textures fill the list Level takes; the rules never draw, so no graphics
        /// device is needed.
        /// </summary>
        static Level NewLevel(int countDown, int speed) => new Level(new List<Texture2D>(new Texture2D[14]), countDown, speed);

        /// <summary>
        /// Returns Level's live private list, so AddRange on the result places cars straight into
        /// the level.
        /// </summary>
        static List<Car> Cars(Level level) =>
            (List<Car>)typeof(Level).GetField("Cars", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(level);

        [Fact]
        public void PlayerCrashesOnlyPastARoadEdge()
        {
            var right = new Car(null, 325, 600, 5);
            // Each update moves the car 5 pixels: 26 presses take x from 325 to 455, the last spot
            // without a crash, and one more step to 460 crashes.
            for (int i = 0; i < 26; i++) right.update(new KeyboardState(Keys.D));
            Assert.Equal(455, right.x);
            Assert.False(right.crash);
            right.update(new KeyboardState(Keys.Right));
            Assert.True(right.crash);

            var left = new Car(null, 200, 600, 5);
            left.update(new KeyboardState(Keys.Up, Keys.A));
            // Up and A in one state both apply, x 200 to 195 and y 600 to 598; 195 is still on the
            // road, 190 is not.
            Assert.Equal((195, 598, false), (left.x, left.y, left.crash));
            left.update(new KeyboardState(Keys.Left));
            Assert.True(left.crash);
        }

        [Fact]
        public void TrafficSpawnsInALaneEveryCountDownAndSpeedsUpAfterADifficultyStep()
        {
            var level = NewLevel(10, 2);
            for (int i = 0; i < 9; i++) level.update(0, 0);
            Assert.Empty(Cars(level));
            // The tenth update ends the countdown of 10 and spawns one car at y -10 in one of the
            // five lanes.
            level.update(0, 0);
            var car = Assert.Single(Cars(level));
            Assert.Contains(car.x, new[] { 195, 255, 325, 395, 455 });
            Assert.Equal(-10, car.y);
            Assert.InRange(car.speed, 2, 3);

            // Game1's step: the countdown already running keeps its length, the next ones are shorter.
            level.defaultCountDown -= 5;
            level.carsSpeed += 1;
            // The countdown already running was set at 10, so the second car needs ten updates;
            // the next countdown is 5, so five more bring the third.
            for (int i = 0; i < 10; i++) level.update(0, 0);
            Assert.Equal(2, Cars(level).Count);
            Assert.InRange(Cars(level)[1].speed, 3, 4);
            for (int i = 0; i < 5; i++) level.update(0, 0);
            Assert.Equal(3, Cars(level).Count);
        }

        [Fact]
        public void CarsPastTheBottomAreRemovedAndTouchingThePlayerEndsTheGame()
        {
            var level = NewLevel(1000, 2);
            Cars(level).AddRange(new[] { new Car(null, 195, 686, 5), new Car(null, 455, 685, 5), new Car(null, 325, 500, 0) });
            // Both cars have speed 5, yet the one at 686 is removed and the one at 685 kept; the
            // player 40 pixels right of the still car misses it, while 39 right and 74 down
            // touches it.
            level.update(325 + 40, 500);
            Assert.Equal(new[] { 455, 325 }, Cars(level).ConvertAll(c => c.x));
            Assert.False(level.gameOver);
            level.update(325 + 39, 500 + 74);
            Assert.True(level.gameOver);
        }
    }
}
