using System;

namespace ET
{
    public abstract class AwakeSystem<T> : IAwakeSystem
    {
        public Type Type() => typeof(T);
        public Type SystemType() => typeof(IAwakeSystem);
        public void Run(object o) => this.Awake((T)o);
        public virtual void Awake(T self) { }
    }

    public abstract class AwakeSystem<T, A> : IAwakeSystem<A>
    {
        public Type Type() => typeof(T);
        public Type SystemType() => typeof(IAwakeSystem<A>);
        public void Run(object o, A a) => this.Awake((T)o, a);
        public virtual void Awake(T self, A a) { }
    }

    public abstract class AwakeSystem<T, A, B> : IAwakeSystem<A, B>
    {
        public Type Type() => typeof(T);
        public Type SystemType() => typeof(IAwakeSystem<A, B>);
        public void Run(object o, A a, B b) => this.Awake((T)o, a, b);
        public virtual void Awake(T self, A a, B b) { }
    }

    /// <summary>Runs when the entity is disposed, before its children and components go.</summary>
    public abstract class DestroyBeforeSystem<T> : IDestroyBeforeSystem
    {
        public Type Type() => typeof(T);
        public Type SystemType() => typeof(IDestroyBeforeSystem);
        public void Run(object o) => this.Destroy((T)o);
        public virtual void Destroy(T self) { }
    }

    /// <summary>Runs when the entity is disposed, after its children and components are gone.</summary>
    public abstract class DestroySystem<T> : IDestroySystem
    {
        public Type Type() => typeof(T);
        public Type SystemType() => typeof(IDestroySystem);
        public void Run(object o) => this.Destroy((T)o);
        public virtual void Destroy(T self) { }
    }

    /// <summary>Runs once a frame, from Game.Update.</summary>
    public abstract class UpdateSystem<T> : IUpdateSystem
    {
        public Type Type() => typeof(T);
        public Type SystemType() => typeof(IUpdateSystem);
        public void Run(object o) => this.Update((T)o);
        public virtual void Update(T self) { }
    }

    /// <summary>A handler of the event A; EventSystem.Publish runs it, up to its first wait, inside the call.</summary>
    public abstract class AEvent<A> : IEvent where A : struct
    {
        public Type GetEventType() => typeof(A);
        protected abstract ETTask Run(A a);
        public void Handle(A a) => this.Run(a).Coroutine();
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class FriendClassAttribute : Attribute
    {
        public FriendClassAttribute(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class FriendOfAttribute : Attribute
    {
        public FriendOfAttribute(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ChildOfAttribute : Attribute
    {
        public ChildOfAttribute(Type type) { }
    }

    /// <summary>Marks an INumericWatcher class: it runs on every change of that final value.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class NumericWatcherAttribute : Attribute
    {
        public NumericType NumericType { get; }
        public NumericWatcherAttribute(NumericType type) => this.NumericType = type;
    }

    namespace EventType
    {
        public struct AppStart { }
    }

    // Leftovers of the network and unit layers that only Definitions.cs names.
    public class Unit : Entity { }
    public class Session : Entity { }
    public interface IMessage { }
    public class CoroutineLock { }
}
