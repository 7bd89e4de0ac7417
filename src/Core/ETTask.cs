/*
 * Implements ETTask, ETTask<T> and the builders that let async methods return them. A builder
 * creates the task and runs the state machine synchronously until its first pending await. At that
 * await it registers MoveNext as the awaited task's continuation. SetResult or SetException later
 * marks the task complete and invokes the stored continuations directly on the calling thread,
 * with no scheduling.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ET
{
    /// <summary>An awaitable that completes once; it may complete before or after it is awaited.</summary>
    [AsyncMethodBuilder(typeof(ETAsyncTaskMethodBuilder))]
    public class ETTask : ICriticalNotifyCompletion
    {
        public static ETTask CompletedTask { get; } = new ETTask { IsCompleted = true };
        private Action continuation;
        private ExceptionDispatchInfo exception;

        public bool IsCompleted { get; private set; }
        public ETTask GetAwaiter() => this;
        /// <summary>
        /// ExceptionDispatchInfo.Throw rethrows the captured exception with its original stack
        /// trace, so a faulted task throws on every await of it.
        /// </summary>
        public void GetResult() => this.exception?.Throw();
        public void OnCompleted(Action c) => this.UnsafeOnCompleted(c);
        public void UnsafeOnCompleted(Action c)
        {
            // A continuation registered after completion runs at once within this call. Otherwise
            // it is appended to the multicast delegate, so several awaiters resume in the order
            // they registered.
            if (this.IsCompleted) c();
            else this.continuation += c;
        }

        public void SetResult()
        {
            // IsCompleted is set before the delegate runs, so an await started inside a
            // continuation runs immediately. The delegate is cleared before it is invoked, so a
            // second SetResult invokes nothing again.
            this.IsCompleted = true;
            Action c = this.continuation;
            this.continuation = null;
            c?.Invoke();
        }

        public void SetException(Exception e)
        {
            this.exception = ExceptionDispatchInfo.Capture(e);
            this.SetResult();
        }

        /// <summary>Starts without waiting; a failure is logged.</summary>
        public void Coroutine() => this.UnsafeOnCompleted(() => { if (this.exception != null) Log.Error(this.exception.SourceException); });
    }

    [AsyncMethodBuilder(typeof(ETAsyncTaskMethodBuilder<>))]
    public class ETTask<T> : ICriticalNotifyCompletion
    {
        private Action continuation;
        private ExceptionDispatchInfo exception;
        private T result;

        /// <summary>A new task to complete with SetResult; await it only once.</summary>
        public static ETTask<T> Create(bool fromPool = false) => new ETTask<T>();

        public bool IsCompleted { get; private set; }
        public ETTask<T> GetAwaiter() => this;
        public T GetResult()
        {
            this.exception?.Throw();
            return this.result;
        }
        public void OnCompleted(Action c) => this.UnsafeOnCompleted(c);
        public void UnsafeOnCompleted(Action c)
        {
            if (this.IsCompleted) c();
            else this.continuation += c;
        }

        public void SetResult(T value)
        {
            // The value is stored before IsCompleted is set, so a continuation calling GetResult
            // reads it.
            this.result = value;
            this.IsCompleted = true;
            Action c = this.continuation;
            this.continuation = null;
            c?.Invoke();
        }

        public void SetException(Exception e)
        {
            this.exception = ExceptionDispatchInfo.Capture(e);
            // A faulted task holds default(T) as its result, but GetResult throws before returning
            // it.
            this.SetResult(default);
        }
    }

    public struct ETAsyncTaskMethodBuilder
    {
        public ETTask Task { get; private set; }
        public static ETAsyncTaskMethodBuilder Create() => new ETAsyncTaskMethodBuilder { Task = new ETTask() };
        public void SetResult() => this.Task.SetResult();
        public void SetException(Exception e) => this.Task.SetException(e);
        /// <summary>
        /// Start runs the method body synchronously inside the caller's call up to the first await
        /// that is not yet complete.
        /// </summary>
        public void Start<S>(ref S stateMachine) where S : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        /// <summary>
        /// MoveNext itself is the continuation, so the async method resumes on whatever thread
        /// completes the awaited task.
        /// </summary>
        public void AwaitOnCompleted<W, S>(ref W awaiter, ref S stateMachine) where W : INotifyCompletion where S : IAsyncStateMachine => awaiter.OnCompleted(stateMachine.MoveNext);
        public void AwaitUnsafeOnCompleted<W, S>(ref W awaiter, ref S stateMachine) where W : ICriticalNotifyCompletion where S : IAsyncStateMachine => awaiter.UnsafeOnCompleted(stateMachine.MoveNext);
    }

    /// <summary>
    /// This builder follows the same scheme for methods returning ETTask&lt;T&gt;; SetResult
    /// carries the return value into the task.
    /// </summary>
    public struct ETAsyncTaskMethodBuilder<T>
    {
        public ETTask<T> Task { get; private set; }
        public static ETAsyncTaskMethodBuilder<T> Create() => new ETAsyncTaskMethodBuilder<T> { Task = new ETTask<T>() };
        public void SetResult(T value) => this.Task.SetResult(value);
        public void SetException(Exception e) => this.Task.SetException(e);
        public void Start<S>(ref S stateMachine) where S : IAsyncStateMachine => stateMachine.MoveNext();
        public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        public void AwaitOnCompleted<W, S>(ref W awaiter, ref S stateMachine) where W : INotifyCompletion where S : IAsyncStateMachine => awaiter.OnCompleted(stateMachine.MoveNext);
        public void AwaitUnsafeOnCompleted<W, S>(ref W awaiter, ref S stateMachine) where W : ICriticalNotifyCompletion where S : IAsyncStateMachine => awaiter.UnsafeOnCompleted(stateMachine.MoveNext);
    }
}
