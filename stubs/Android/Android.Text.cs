// Stand-in of Android.Text (Mono.Android): text-change event arguments, editables, watchers
// and TextUtils.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence { void Clear(); }
    public partial class Editable : Java.Lang.Object, IEditable
    {
        /// <summary>
        /// The text is fixed when the object is built, so this Editable never changes; Android's
        /// Editable holds mutable text.
        /// </summary>
        readonly string text;
        public Editable(string text) { this.text = text ?? ""; }
        public int Length() => text.Length;
        public char CharAt(int i) => text[i];
        /// <summary>
        /// Does nothing in this stub, so the text stays; Android's Editable.clear() removes all of
        /// it.
        /// </summary>
        public void Clear() { }
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => text.GetEnumerator();
        public override string ToString() => text;
    }

    public interface ITextWatcher
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }

    public interface IInputFilter { }
    public partial class InputFilterLengthFilter : Java.Lang.Object, IInputFilter { public InputFilterLengthFilter(int max) { } }

    public partial class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(Java.Lang.ICharSequence text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public partial class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public partial class TextPaint : Android.Graphics.Paint
    {
    }

    public static partial class TextUtils
    {
        public static bool IsEmpty(string s) => string.IsNullOrEmpty(s);
        public static bool IsEmpty(Java.Lang.ICharSequence s) => s == null || s.Length() == 0;
    }

}

namespace Android.Text.Method
{
    public interface IMovementMethod { }
    public interface ITransformationMethod { }
    public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod { public static IMovementMethod Instance { get; } = new LinkMovementMethod(); }
    public partial class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod { public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod(); }
    public partial class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod { public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod(); }
}

namespace Android.Content.Res
{
    public partial class ColorStateList : Java.Lang.Object
    {
    }
}
