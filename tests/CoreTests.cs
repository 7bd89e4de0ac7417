/*
 * Exercises the entity core on its own: a fresh game per test, with this assembly's systems, event
 * handler and numeric watcher added to the event system. Probe records each system call in a
 * shared list, so the order of Awake and Destroy calls can be compared as strings. Other tests
 * cover the numeric final value with its watcher calls, event publishing, type lookup by name,
 * ETTask awaiting and a full quit and restart.
 */
using System;
using System.Collections.Generic;
using ET;
using Xunit;

namespace Tests
{
    using Game = ET.Game;

    public class Probe : Entity
    {
        /// <summary>
        /// Shared by all the systems below; the test constructor clears it, since the list outlives
        /// each test.
        /// </summary>
        public static List<string> Calls = new List<string>();
    }

    public class ProbeAwake : AwakeSystem<Probe> { public override void Awake(Probe self) => Probe.Calls.Add("awake"); }
    /// <summary>
    /// Also records the parent's Id, to show the parent is set before Awake runs.
    /// </summary>
    public class ProbeAwakeInt : AwakeSystem<Probe, int> { public override void Awake(Probe self, int a) => Probe.Calls.Add("awake " + a + " " + self.GetParent<Entity>()?.Id); }
    /// <summary>
    /// Records whether Parent is still set while the destroy-before system runs.
    /// </summary>
    public class ProbeDestroyBefore : DestroyBeforeSystem<Probe> { public override void Destroy(Probe self) => Probe.Calls.Add("destroy before, parent " + (self.Parent != null)); }
    public class ProbeDestroy : DestroySystem<Probe> { public override void Destroy(Probe self) => Probe.Calls.Add("destroy"); }

    public struct Ping { public int N; }
    public class PingHandler : AEvent<Ping>
    {
        protected override async ETTask Run(Ping a)
        {
            Probe.Calls.Add("ping " + a.N);
            await ETTask.CompletedTask;
        }
    }

    [NumericWatcher(NumericType.MaxHP)]
    public class MaxHPWatcher : INumericWatcher
    {
        public static List<NumbericChange> Seen = new List<NumbericChange>();
        public void Run(NumbericChange args) => Seen.Add(args);
    }

    public class CoreTests : System.IDisposable
    {
        public CoreTests()
        {
            CodeLoader.Instance.Start();
            // Without this, the Probe systems, PingHandler and MaxHPWatcher would not be found.
            Game.EventSystem.Add(typeof(CoreTests).Assembly.GetTypes());
            Probe.Calls.Clear();
            MaxHPWatcher.Seen.Clear();
        }

        public void Dispose() => CodeLoader.Instance.OnApplicationQuit();

        [Fact]
        public void AwakePicksTheSystemOfTheArgumentTypes()
        {
            Probe plain = Game.Scene.AddChild<Probe>();
            Game.Scene.AddComponent<Probe, int>(7);
            // Each add runs only the Awake system whose argument types match: the plain one for
            // AddChild, the int one for the 7, with the Scene as parent.
            Assert.Equal(new[] { "awake", "awake 7 " + Game.Scene.Id }, Probe.Calls);
            Assert.Same(Game.Scene, plain.ZoneScene());
        }

        [Fact]
        public void DisposeRunsDestroySystemsOnceAndDetaches()
        {
            GameEntity parent = Game.Scene.AddChild<GameEntity>();
            Probe probe = parent.AddComponent<Probe>();
            CameraComponent camera = parent.AddChild<CameraComponent>();
            Assert.Same(camera, CameraComponent.Instance);
            probe.Dispose();
            probe.Dispose();
            Assert.Null(parent.GetComponent<Probe>());
            // The second Dispose does nothing; destroy-before runs while still attached, then
            // destroy.
            Assert.Equal(new[] { "awake", "destroy before, parent True", "destroy" }, Probe.Calls);
            parent.Dispose();
            // Disposing the parent also disposes its child camera and detaches it.
            Assert.True(camera.IsDisposed);
            Assert.Null(camera.Parent);
        }

        [Fact]
        public void NumericFinalValueAndWatchers()
        {
            WJSSBlockCardEntity unit = Game.Scene.AddChild<WJSSBlockCardEntity>();
            NumericComponent num = unit.numCom;
            num[NumericType.MaxHPBase] = 100;
            num[NumericType.MaxHPAdd] += 20;
            num.Set(NumericType.MaxHPPct, 50);
            num[NumericType.HPBase] = 30;
            // (100 + 20) * (100 + 50) / 100 = 180.
            Assert.Equal(180, num[NumericType.MaxHP]);
            Assert.Equal(30, num.GetAsInt(NumericType.HP));
            // The watcher fires for each MaxHP change: 100 on the first set, marked FirstInit,
            // then 120, then 180.
            Assert.Equal(3, MaxHPWatcher.Seen.Count);
            NumbericChange last = MaxHPWatcher.Seen[2];
            Assert.Equal((NumericType.MaxHP, 120L, 180L, false), (last.NumericType, last.Old, last.New, last.FirstInit));
            Assert.True(MaxHPWatcher.Seen[0].FirstInit);
            Assert.Same(unit, last.Unit);
        }

        [Fact]
        public void PublishReachesHandlersAndUnknownTypesFail()
        {
            Game.EventSystem.Publish(new Ping { N = 3 });
            Assert.Equal(new[] { "ping 3" }, Probe.Calls);
            Assert.Null(Game.EventSystem.GetType("ET.NoSuchBuff"));
            Assert.Equal(typeof(TestEntity), Game.EventSystem.GetType("ET.TestEntity"));
            // An unknown name gives a null type, and AddComponent on that null type throws.
            Assert.Throws<ArgumentNullException>(() => Game.Scene.AddComponent(Game.EventSystem.GetType("ET.NoSuchBuff")));
        }

        [Fact]
        public void TaskAwaitsWhetherCompletedBeforeOrAfter()
        {
            ETTask<int> early = ETTask<int>.Create(true), late = ETTask<int>.Create(true);
            early.SetResult(1);
            int sum = 0;
            async ETTask Add() => sum = await early + await late;
            Add().Coroutine();
            // Add waits on the late task, so nothing is summed yet; setting it resumes Add
            // straight away, giving 1 + 2.
            Assert.Equal(0, sum);
            late.SetResult(2);
            Assert.Equal(3, sum);
        }

        [Fact]
        public void CloseAndStartAgainBuildsAFreshGame()
        {
            Scene first = Game.Scene;
            CodeLoader.Instance.OnApplicationQuit();
            CodeLoader.Instance.Start();
            // Quitting disposes the old Scene, and Start builds a new one.
            Assert.True(first.IsDisposed);
            Assert.NotSame(first, Game.Scene);
        }
    }
}
