using DG.Tweening;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The timed game steps (damage delay, battle turns, rank loop) rest on tweens run by the frame clock.</summary>
    public class TweenTests
    {
        private static void Frames(int count)
        {
            for (var i = 0; i < count; i++) EngineLoop.Tick(1f / 30);
        }

        [Fact]
        public void DelayFiresAfterAllItsLoopsOnTheFrameClock()
        {
            // as the TZST skill delays its damage: three 0.2 s loops, then OnComplete
            int start = 0, end = 1, fired = 0;
            DOTween.To(() => start, x => start = x, end, 0.2f).SetLoops(3).OnComplete(() => fired++);
            Frames(17);
            Assert.Equal(0, fired);
            Frames(2);
            Assert.Equal(1, fired);
            Frames(30);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void EndlessLoopRepeatsUntilKilledFromItsOwnStep()
        {
            // as the battle turn loop: each step is a turn, and a turn may end the battle by Kill
            int start = 0, end = 1, steps = 0, killed = 0;
            Tweener loop = null;
            loop = DOTween.To(() => start, x => start = x, end, 0.5f).SetLoops(-1).OnStepComplete(() =>
            {
                if (++steps == 3) loop.Kill();
            }).OnKill(() => killed++);
            Frames(16);
            Assert.Equal(1, steps);
            Assert.True(loop.IsActive());
            Frames(30);
            Assert.Equal(3, steps);
            Assert.Equal(1, killed);
            Assert.False(loop.IsActive());
            Frames(60);
            Assert.Equal(3, steps);
        }

        [Fact]
        public void PausedLoopWaitsAndKillStopsIt()
        {
            // as the rank refresh loop: paused during a game, resumed after, killed for good
            int start = 0, end = 1, steps = 0;
            var loop = DOTween.To(() => start, x => start = x, end, 1f).SetLoops(-1).OnStepComplete(() => steps++);
            loop.Pause();
            Frames(60);
            Assert.Equal(0, steps);
            loop.Play();
            Frames(31);
            Assert.Equal(1, steps);
            loop.Kill();
            Frames(60);
            Assert.Equal(1, steps);
        }
    }
}
