/*
 * Implements the entity tree. Each entity holds a children list and a map from exact runtime type
 * to one component, each created on first add. Every add goes through Attach, which links parent
 * and domain and assigns a temp id when none is set. It then goes through EventSystem.Awake.
 * Dispose runs destroy-before systems, disposes children and components, runs destroy systems and
 * unlinks from the parent.
 */
using System;
using System.Collections.Generic;

namespace ET
{
    /// <summary>A node of the game's tree: children, and at most one component of each type. Its systems run through Game.EventSystem.</summary>
    public class Entity : IDisposable
    {
        public long Id { get; set; }
        public Entity Parent { get; private set; }
        public bool IsDisposed { get; private set; }
        /// <summary>The scene the entity lives in; set before its Awake runs.</summary>
        protected Entity domain;
        private List<Entity> children;
        private Dictionary<Type, Entity> components;

        public T GetParent<T>() where T : Entity => this.Parent as T;

        public Scene ZoneScene() => this.domain as Scene ?? Game.Scene;

        /// <summary>
        /// Lookup uses the exact type T, while Attach keys components by runtime type, so asking
        /// for a base class of a component returns null.
        /// </summary>
        public T GetComponent<T>() where T : Entity => this.components != null && this.components.TryGetValue(typeof(T), out Entity c) ? (T)c : null;

        /// <summary>
        /// A second component of the same type makes Dictionary.Add in Attach throw, before any
        /// Awake runs.
        /// </summary>
        public T AddComponent<T>() where T : Entity, new() => Game.EventSystem.Awake(this.Attach(new T(), true));

        public T AddComponent<T, A>(A a) where T : Entity, new() => Game.EventSystem.Awake(this.Attach(new T(), true), a);

        public Entity AddComponent(Type type) => Game.EventSystem.Awake(this.Attach((Entity)Activator.CreateInstance(type ?? throw new ArgumentNullException(nameof(type))), true));

        public T AddChild<T>() where T : Entity, new() => Game.EventSystem.Awake(this.Attach(new T(), false));

        public T AddChild<T, A>(A a) where T : Entity, new() => Game.EventSystem.Awake(this.Attach(new T(), false), a);

        public T AddChild<T, A, B>(A a, B b, bool isFromPool = false) where T : Entity, new() => Game.EventSystem.Awake(this.Attach(new T(), false), a, b);

        public T AddChildWithId<T>(long id) where T : Entity, new() => Game.EventSystem.Awake(this.Attach(new T { Id = id }, false));

        public void RemoveComponent<T>() where T : Entity => this.RemoveComponent(typeof(T));

        public void RemoveComponent(Type type)
        {
            if (type != null && this.components != null && this.components.TryGetValue(type, out Entity c))
            {
                c.Dispose();
            }
        }

        private T Attach<T>(T e, bool isComponent) where T : Entity
        {
            if (isComponent)
            {
                (this.components ??= new Dictionary<Type, Entity>()).Add(e.GetType(), e);
            }
            else
            {
                (this.children ??= new List<Entity>()).Add(e);
            }
            e.Parent = this;
            // Entities under a Scene take that scene as domain, and deeper entities inherit their
            // parent's. A parent with no domain becomes the domain itself.
            e.domain = this.domain ?? this;
            // Zero means no id: an id set beforehand, as AddChildWithId does, is kept.
            if (e.Id == 0)
            {
                e.Id = IdGenerater.Instance.GenerateTempId();
            }
            return e;
        }

        /// <summary>Runs the destroy systems, disposes children and components, and leaves the parent. A second call does nothing.</summary>
        public virtual void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.IsDisposed = true;
            Game.EventSystem.DestroyBefore(this);
            if (this.children != null)
            {
                // Each child and component is disposed from a copy, because its Dispose removes it
                // from this entity's list or map below.
                foreach (Entity c in this.children.ToArray())
                {
                    c.Dispose();
                }
            }
            if (this.components != null)
            {
                foreach (Entity c in new List<Entity>(this.components.Values))
                {
                    c.Dispose();
                }
            }
            Game.EventSystem.Destroy(this);
            Entity parent = this.Parent;
            if (parent != null)
            {
                // The component entry is matched by type and then by reference. A child whose type
                // equals a component's type therefore falls through to the children list.
                if (parent.components != null && parent.components.TryGetValue(this.GetType(), out Entity c) && c == this)
                {
                    parent.components.Remove(this.GetType());
                }
                else
                {
                    parent.children?.Remove(this);
                }
            }
            this.Parent = null;
        }
    }

    public class Scene : Entity
    {
        public Scene()
        {
            // A Scene is its own domain, so entities attached under it take it as their domain and
            // ZoneScene returns it.
            this.Id = IdGenerater.Instance.GenerateTempId();
            this.domain = this;
        }
    }
}
