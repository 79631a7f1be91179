/*
 * Defines exception types for a module load failure, plus a process-wide stack of cleanup handlers
 * that run when the domain unloads or the process exits. ModuleLoadExceptionHandlerException
 * carries a nested exception next to the inner one, saves and restores it under the
 * "NestedException" serialization key, and prints both in ToString. ModuleUninitializer is a
 * singleton built by its static constructor, which subscribes it to the current domain's
 * DomainUnload and ProcessExit events. AddHandler pushes handlers under a shared lock, and when
 * either event fires, every stored handler runs, newest first, under that same lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException) { }

		public ModuleLoadException(string message)
			: base(message) { }

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context) { }

		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
	}

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private Exception _NestedException;

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			this.NestedException = nestedException;
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public Exception NestedException
		{
			get { return _NestedException; }
			set { _NestedException = value; }
		}

		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		public override string ToString()
		{
			// Missing inner or nested exceptions print as empty sections rather than failing the
			// format.
			string innerExceptionString = InnerException != null ?
				InnerException.ToString() : String.Empty;
			string nestedExceptionString = NestedException != null ?
				NestedException.ToString() : String.Empty;

			return String.Format(formatString, new object[]{
				GetType(),
				Message != null ? Message : String.Empty,
				innerExceptionString != null ? innerExceptionString : String.Empty,
				nestedExceptionString != null ? nestedExceptionString : String.Empty
			});
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Must use the same key the serialization constructor reads, or restoring the nested
			// exception fails.
			info.AddValue("NestedException", this.NestedException, typeof(Exception));
		}
	}

	internal class ModuleUninitializer : Stack
	{
		internal static ModuleUninitializer _ModuleUninitializer;
		private static object _lock;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			// Monitor.Enter sets __lockTaken only once the lock is held, so the finally block
			// exits only a lock that was actually taken, even if Enter is interrupted.
			bool __lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(_lock, ref __lockTaken);
				// PrepareDelegate compiles the handler ahead of time so it can run inside the
				// constrained region used at unload.
				RuntimeHelpers.PrepareDelegate(handler);
				base.Push(handler);
			}
			finally
			{
				if (__lockTaken)
				{
					Monitor.Exit(_lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			_lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}
		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler func = SingletonDomainUnload;
			System.AppDomain.CurrentDomain.DomainUnload += func;
			// Both events go to the same method, so every registered handler runs for whichever
			// event is raised.
			System.AppDomain.CurrentDomain.ProcessExit += func;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool __lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// Taking the same lock as AddHandler keeps the stack from changing while it is
				// walked.
				Monitor.Enter(_lock, ref __lockTaken);
				IEnumerator enumerator = base.GetEnumerator();
				try
				{
					// A Stack enumerates from the top, so handlers run newest first; an exception
					// from one handler skips the rest, but the finally blocks still release the
					// lock.
					while (enumerator.MoveNext())
					{
						EventHandler current = (EventHandler)enumerator.Current;
						current(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable;
					if ((disposable = enumerator as IDisposable) != null) disposable.Dispose();
				}
			}
			finally
			{
				if (__lockTaken) Monitor.Exit(_lock);
			}
		}
	}
}
