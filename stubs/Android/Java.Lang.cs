// Stand-in of the Java.Lang binding namespace (Mono.Android): the Java object base, the Java exception
// types and the few runtime helpers the app calls. Not the real binding.
using System;

namespace Java.Lang
{
    public interface IRunnable { void Run(); }

    public interface ICharSequence : System.Collections.Generic.IEnumerable<char>
    {
        int Length();
        char CharAt(int index);
    }

    public partial class Object : IDisposable, Android.Runtime.IJavaObject
    {
        /// <summary>
        /// Always zero: no Java peer stands behind these objects, unlike the binding.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public virtual void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
        public T JavaCast<T>() where T : class => this as T;
        public static implicit operator Object(string s) => new String(s);
        public static implicit operator Object(int v) => new Integer(v);
        public static implicit operator Object(long v) => new Long(v);
        public static implicit operator Object(bool v) => new Boolean(v);
        public static implicit operator string(Object o) => o?.ToString();
    }

    public sealed partial class String : Object, ICharSequence
    {
        readonly string value;
        public int Length() => value.Length;
        public char CharAt(int index) => value[index];
        public System.Collections.Generic.IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
        public String(string value) { this.value = value; }
        public override string ToString() => value;
        public override bool Equals(object obj) => obj is String s ? s.value == value : obj is string t && t == value;
        public override int GetHashCode() => value?.GetHashCode() ?? 0;
    }

    public sealed partial class Integer : Object
    {
        public readonly int Value;
        public Integer(int value) { Value = value; }
        public override string ToString() => Value.ToString();
        public override bool Equals(object obj) => obj is Integer i && i.Value == Value;
        public override int GetHashCode() => Value;
    }

    public sealed partial class Long : Object
    {
        public readonly long Value;
        public Long(long value) { Value = value; }
        public static long ParseLong(string s)
        {
            // Surrounding whitespace is accepted here, which Java's Long.parseLong rejects.
            if (!long.TryParse(s?.Trim(), out long v)) throw new NumberFormatException("For input string: \"" + s + "\"");
            return v;
        }
        public override string ToString() => Value.ToString();
    }

    public sealed partial class Boolean : Object
    {
        public readonly bool Value;
        public Boolean(bool value) { Value = value; }
        public override string ToString() => Value ? "true" : "false";
    }

    public partial class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable(Action action) { this.action = action; }
        public void Run() => action?.Invoke();
    }

    public partial class Thread : Object
    {
        readonly System.Threading.Thread thread;
        /// <summary>
        /// This is a .NET background thread, so it never keeps the process alive, unlike a default
        /// (non-daemon) Java thread.
        /// </summary>
        public Thread(Action action) { thread = new System.Threading.Thread(() => action()) { IsBackground = true }; }
        public Thread(IRunnable runnable) : this(runnable.Run) { }
        public void Start() => thread.Start();
        public void Join() => thread.Join();
        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }

    public partial class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();
        public static Runtime GetRuntime() => runtime;
        /// <summary>
        /// This is a fixed 512 MiB, not the VM heap limit. FreeMemory below subtracts the GC's
        /// allocated bytes from it, whereas Java's freeMemory is the unused part of totalMemory.
        /// </summary>
        public long MaxMemory() => 512L * 1024 * 1024;
        public long TotalMemory() => GC.GetTotalMemory(false);
        public long FreeMemory() => MaxMemory() - TotalMemory();
    }

    public partial class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
    }
    public partial class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception inner) : base(message, inner) { }
    }
    public partial class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }
    public partial class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }
    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }
    public partial class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException(string message) : base(message) { }
    }
    public partial class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }
    public partial class SecurityException : RuntimeException
    {
        public SecurityException(string message) : base(message) { }
    }
}

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable { IntPtr Handle { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { }
        public RegisterAttribute(string name, string signature, string connector) { }
    }

    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }

    public static partial class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    public static partial class Extensions
    {
        /// <summary>
        /// Anything that is not already a T gives null here. The binding instead wraps the Java
        /// object as a new T, or throws InvalidCastException.
        /// </summary>
        public static T JavaCast<T>(this IJavaObject o) where T : class => o as T;
    }
}
