/*
 * Builds the registry that drives entity systems and events. Add instantiates each concrete type
 * that has a public parameterless constructor and implements ISystemType, IEvent or
 * INumericWatcher, and files it by key. Awake runs the awake systems for an entity's exact type,
 * then tracks the entity for Update and LateUpdate when its type has such systems. Game lazily
 * holds the root scene and this registry, and CodeLoader is the host's entry.
 */
using System;
using System.Collections.Generic;

namespace ET
{
    /// <summary>Finds the systems, event handlers and number watchers among the loaded types by their base types, and runs them.</summary>
    public class EventSystem
    {
        /// <summary>
        /// This shared empty list stands in for missing keys, so callers can loop and count without
        /// null checks.
        /// </summary>
        private static readonly List<object> none = new List<object>();
        private readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        private readonly Dictionary<(Type, Type), List<object>> systems = new Dictionary<(Type, Type), List<object>>();
        private readonly Dictionary<Type, List<object>> events = new Dictionary<Type, List<object>>();
        private readonly Dictionary<NumericType, List<object>> numericWatchers = new Dictionary<NumericType, List<object>>();
        private readonly List<Entity> updates = new List<Entity>();
        private readonly List<Entity> lateUpdates = new List<Entity>();

        public void Add(Type[] allTypes)
        {
            foreach (Type t in allTypes)
            {
                if (t.FullName != null)
                {
                    // Every named type is recorded, abstract ones too, so GetType can find it. A
                    // later type with the same full name replaces the earlier one.
                    this.types[t.FullName] = t;
                }
                if (t.IsAbstract || t.IsGenericTypeDefinition || t.GetConstructor(Type.EmptyTypes) == null)
                {
                    continue;
                }
                // The checks run in this order and exclude each other, so a type implementing both
                // ISystemType and IEvent is registered only as a system.
                if (typeof(ISystemType).IsAssignableFrom(t))
                {
                    ISystemType s = (ISystemType)Activator.CreateInstance(t);
                    // The key is the pair the system reports from Type() and SystemType(). Get
                    // looks it up with the entity's runtime type, so a system reported for a base
                    // class does not run for subclasses.
                    ListOf(this.systems, (s.Type(), s.SystemType())).Add(s);
                }
                else if (typeof(IEvent).IsAssignableFrom(t))
                {
                    IEvent e = (IEvent)Activator.CreateInstance(t);
                    ListOf(this.events, e.GetEventType()).Add(e);
                }
                else if (typeof(INumericWatcher).IsAssignableFrom(t))
                {
                    foreach (NumericWatcherAttribute a in t.GetCustomAttributes(typeof(NumericWatcherAttribute), false))
                    {
                        // A new instance is created for each NumericWatcher attribute, so a class
                        // with two attributes becomes two objects under two numeric types.
                        ListOf(this.numericWatchers, a.NumericType).Add(Activator.CreateInstance(t));
                    }
                }
            }
        }

        /// <summary>The loaded type of that full name, or null.</summary>
        public Type GetType(string fullName) => this.types.TryGetValue(fullName, out Type t) ? t : null;

        public void Publish<T>(T a) where T : struct
        {
            if (this.events.TryGetValue(typeof(T), out List<object> list))
            {
                // Handlers run over a copy, so one handler may register or remove others safely
                // during the pass. Each handler for T is cast to AEvent<T>; a handler that does
                // not derive from it throws InvalidCastException here.
                foreach (AEvent<T> e in list.ToArray())
                {
                    e.Handle(a);
                }
            }
        }

        public List<object> GetNumericWatchers(NumericType numericType) => this.numericWatchers.TryGetValue(numericType, out List<object> l) ? l : none;

        public T Awake<T>(T e) where T : Entity
        {
            foreach (IAwakeSystem s in this.Get(e, typeof(IAwakeSystem)))
            {
                s.Run(e);
            }
            return this.Track(e);
        }

        public T Awake<T, A>(T e, A a) where T : Entity
        {
            foreach (IAwakeSystem<A> s in this.Get(e, typeof(IAwakeSystem<A>)))
            {
                s.Run(e, a);
            }
            return this.Track(e);
        }

        public T Awake<T, A, B>(T e, A a, B b) where T : Entity
        {
            foreach (IAwakeSystem<A, B> s in this.Get(e, typeof(IAwakeSystem<A, B>)))
            {
                s.Run(e, a, b);
            }
            return this.Track(e);
        }

        public void DestroyBefore(Entity e)
        {
            foreach (IDestroyBeforeSystem s in this.Get(e, typeof(IDestroyBeforeSystem)))
            {
                s.Run(e);
            }
        }

        public void Destroy(Entity e)
        {
            foreach (IDestroySystem s in this.Get(e, typeof(IDestroySystem)))
            {
                s.Run(e);
            }
        }

        public void Update()
        {
            // Disposed entities are dropped first, and IsDisposed is checked again before each
            // system, because an earlier system in this pass can dispose the entity. Entities
            // awoken during the pass join the list but first run next frame, since the loop walks
            // a copy.
            this.updates.RemoveAll(e => e.IsDisposed);
            foreach (Entity e in this.updates.ToArray())
            {
                foreach (IUpdateSystem s in this.Get(e, typeof(IUpdateSystem)))
                {
                    if (!e.IsDisposed)
                    {
                        s.Run(e);
                    }
                }
            }
        }

        public void LateUpdate()
        {
            this.lateUpdates.RemoveAll(e => e.IsDisposed);
            foreach (Entity e in this.lateUpdates.ToArray())
            {
                foreach (ILateUpdateSystem s in this.Get(e, typeof(ILateUpdateSystem)))
                {
                    if (!e.IsDisposed)
                    {
                        s.Run(e);
                    }
                }
            }
        }

        /// <summary>
        /// Whether an entity gets updated is decided once, at Awake, from the systems registered
        /// for its type at that moment.
        /// </summary>
        private T Track<T>(T e) where T : Entity
        {
            if (this.Get(e, typeof(IUpdateSystem)).Count > 0)
            {
                this.updates.Add(e);
            }
            if (this.Get(e, typeof(ILateUpdateSystem)).Count > 0)
            {
                this.lateUpdates.Add(e);
            }
            return e;
        }

        private List<object> Get(Entity e, Type systemType) => this.systems.TryGetValue((e.GetType(), systemType), out List<object> l) ? l : none;

        private static List<object> ListOf<K>(Dictionary<K, List<object>> map, K key)
        {
            if (!map.TryGetValue(key, out List<object> l))
            {
                map[key] = l = new List<object>();
            }
            return l;
        }
    }

    public static class Game
    {
        private static Scene scene;
        private static EventSystem eventSystem;

        /// <summary>The root scene; made on first use, and anew after Close.</summary>
        public static Scene Scene => scene ??= new Scene();

        /// <summary>
        /// After Close, the next access builds an empty registry, so Add must run again before any
        /// system or event fires.
        /// </summary>
        public static EventSystem EventSystem => eventSystem ??= new EventSystem();

        public static void Update() => EventSystem.Update();

        public static void LateUpdate() => EventSystem.LateUpdate();

        /// <summary>Disposes the root scene and drops the registrations, so that the next start builds a fresh game.</summary>
        public static void Close()
        {
            // The scene is disposed while the old registry still exists, so its destroy systems
            // run before the registry is dropped.
            scene?.Dispose();
            scene = null;
            // the engine's tweens end with the application
            DG.Tweening.DOTween.KillAll();
            eventSystem = null;
        }
    }

    /// <summary>The loader's side: the host starts the code through it and calls its per-frame hooks.</summary>
    public class CodeLoader
    {
        public static CodeLoader Instance = new CodeLoader();
        public Action Update;
        public Action LateUpdate;
        public Action OnApplicationQuit;

        public Type[] GetTypes() => typeof(CodeLoader).Assembly.GetTypes();

        public void Start()
        {
            // Hooks from an earlier start are cleared before Entry.Start. Program's ?.Invoke calls
            // then do nothing unless a hook is set again.
            this.Update = this.LateUpdate = this.OnApplicationQuit = null;
            Entry.Start();
        }
    }
}
