/*
 * Wraps task-returning delegates as a Xamarin.Forms Command. The base command takes a plain
 * delegate, so running the command starts the task and discards it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TALVENOR.Framework
{
    // The .Execute() method does not await an AsyncCommand
   

    public class AsyncCommand : Command
    {
        /// <summary>
        /// The ConfigureAwait result is dropped. Only the part of the task before its first await
        /// runs inside the call.
        /// </summary>
        public AsyncCommand(Func<object, Task> execute) : base((object p) => execute(p).ConfigureAwait(false)) { }
        public AsyncCommand(Func<Task> execute) : base(() => execute().ConfigureAwait(false)) { }
        /// <summary>
        /// Only the synchronous overloads accept a can-execute predicate, and they pass it straight
        /// to the base command.
        /// </summary>
        public AsyncCommand(Action<object> execute, Func<object, bool> canExecute) : base(execute, canExecute) { }
        public AsyncCommand(Action execute, Func<bool> canExecute) : base(execute, canExecute) { }
    }
}
